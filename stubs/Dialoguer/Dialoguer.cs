// A small working replacement of the Dialoguer dialogue system, written from its callers
// (DialogueSystem, EndingDialogueSystem, StatTracker). It reads the dialogues and the starting
// global values from src/Resources/Dialogues.json, which the build copies to Resources/ beside
// the program.

using System;
using System.IO;
using LitJson;
using DialoguerEditor;
using UnityEngine;

/// <summary>
/// Handler for a text or branched text phase.
/// </summary>
public delegate void DialoguerTextPhaseHandler(DialoguerTextData data);

/// <summary>
/// What a text phase shows: choices is null for a plain text phase, nodeID is the phase's index in
/// its dialogue.
/// </summary>
public class DialoguerTextData {
	public string text;
	public string metadata;
	public string[] choices;
	public int nodeID;
}

/// <summary>
/// The events Dialoguer fires. Initialize makes a new one, so handlers of an earlier scene are
/// dropped.
/// </summary>
public class DialoguerEvents {
	public event DialoguerCallback onStarted;
	public event DialoguerCallback onEnded;
	public event DialoguerCallback onWindowClose;
	public event DialoguerTextPhaseHandler onTextPhase;

	internal void Started (){ if(onStarted != null) onStarted(); }
	internal void Ended (){ if(onEnded != null) onEnded(); }
	internal void WindowClose (){ if(onWindowClose != null) onWindowClose(); }
	internal void TextPhase (DialoguerTextData data){ if(onTextPhase != null) onTextPhase(data); }
}

/// <summary>
/// Runs one dialogue at a time. A dialogue is a list of phases; text phases wait for
/// ContinueDialogue, set-variable phases run at once, the end phase ends the dialogue.
/// </summary>
public static class Dialoguer {
	public static DialoguerEvents events;

	static JsonData _dialogues;											// dialogue name -> phase list
	static float[] _floats = new float[0];								// global floats
	static string[] _strings = new string[0];							// global strings
	static JsonData _phases;											// phases of the running dialogue, null when none runs
	static int _phase;													// index of the text phase waiting for Continue

	public static void Initialize (){
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Dialogues.json");
		JsonData root = JsonMapper.ToObject(File.ReadAllText(path));
		JsonData floats = root["floats"];
		_floats = new float[floats.Count];
		for(int i = 0; i < floats.Count; i++){
			_floats[i] = ToFloat(floats[i]);
		}
		JsonData strings = root["strings"];
		_strings = new string[strings.Count];
		for(int i = 0; i < strings.Count; i++){
			_strings[i] = (string)strings[i];
		}
		_dialogues = root["dialogues"];
		_phases = null;
		events = new DialoguerEvents();
	}

	public static void StartDialogue (DialoguerDialogues dialogue){
		string name = dialogue.ToString();
		if(_dialogues == null || !_dialogues.ContainsKey(name)){
			Debug.Log("Dialoguer: no dialogue " + name);
			return;
		}
		_phases = _dialogues[name];
		events.Started();
		Run(0);
	}

	public static void ContinueDialogue (){
		ContinueDialogue(0);
	}

	// At a branched text phase choice picks the branch; at a plain text phase it is ignored.
	public static void ContinueDialogue (int choice){
		if(_phases == null) return;
		JsonData next = _phases[_phase]["next"];
		int target = next.IsArray ? (int)next[choice] : (int)next;
		events.WindowClose();
		Run(target);
	}

	public static float GetGlobalFloat (int index){
		return _floats[index];
	}

	public static void SetGlobalFloat (int index, float value){
		_floats[index] = value;
	}

	public static string GetGlobalString (int index){
		return _strings[index];
	}

	// Runs phases from index until one waits (text) or the dialogue ends.
	static void Run (int index){
		while(true){
			JsonData phase = _phases[index];
			DialogueEditorPhaseTypes type = (DialogueEditorPhaseTypes)Enum.Parse(typeof(DialogueEditorPhaseTypes), (string)phase["type"]);
			switch(type){
			case DialogueEditorPhaseTypes.SetVariablePhase:
				SetVariable(phase);
				index = (int)phase["next"];
				break;
			case DialogueEditorPhaseTypes.TextPhase:
			case DialogueEditorPhaseTypes.BranchedTextPhase:
				_phase = index;
				DialoguerTextData data = new DialoguerTextData();
				data.text = (string)phase["text"];
				data.metadata = phase.ContainsKey("metadata") ? (string)phase["metadata"] : "";
				data.nodeID = index;
				if(type == DialogueEditorPhaseTypes.BranchedTextPhase){
					JsonData choices = phase["choices"];
					data.choices = new string[choices.Count];
					for(int i = 0; i < choices.Count; i++){
						data.choices[i] = (string)choices[i];
					}
				}
				events.TextPhase(data);
				return;
			case DialogueEditorPhaseTypes.EndPhase:
				_phases = null;
				events.Ended();
				return;
			default:
				throw new NotSupportedException("Dialoguer: unsupported phase " + type);
			}
		}
	}

	static void SetVariable (JsonData phase){
		VariableEditorTypes variable = (VariableEditorTypes)Enum.Parse(typeof(VariableEditorTypes), (string)phase["variable"]);
		VariableEditorSetEquation equation = (VariableEditorSetEquation)Enum.Parse(typeof(VariableEditorSetEquation), (string)phase["equation"]);
		int index = (int)phase["index"];
		if(variable == VariableEditorTypes.String && equation == VariableEditorSetEquation.Equals){
			_strings[index] = (string)phase["value"];
		}else if(variable == VariableEditorTypes.Float && equation == VariableEditorSetEquation.Add){
			_floats[index] += ToFloat(phase["value"]);
		}else if(variable == VariableEditorTypes.Float && equation == VariableEditorSetEquation.Subtract){
			_floats[index] -= ToFloat(phase["value"]);
		}else{
			throw new NotSupportedException("Dialoguer: unsupported " + variable + " " + equation);
		}
	}

	// LitJson keeps 10 as an int and 2.5 as a double.
	static float ToFloat (JsonData value){
		if(value.IsDouble) return (float)(double)value;
		if(value.IsLong) return (long)value;
		return (int)value;
	}
}
