/// @file
/// @brief Contains contents of DialoguerEditor namespace.

using UnityEngine;

/// Editor scripts used to build Dialoguer phases.
namespace DialoguerEditor {
	/// Represents the type of Dialoguer phase to add.
    public enum DialogueEditorPhaseTypes {
		/// Displays a text message.
		TextPhase,
		/// Displays a text message, offers branching dialogue.
        BranchedTextPhase,
		/// Waits before advancing.
		WaitPhase,
		/// Sets a Dialoguer variable.
		SetVariablePhase,
		/// Checks a Dialoguer variable.
		ConditionalPhase,
		/// Sends a message to a game object.
		SendMessagePhase,
		/// Ends the dialogue.
		EndPhase,
		/// Empty, no action.
		EmptyPhase
    } // DialogueEditorPhaseTypes

	/// Types of Wait phases.
	/**
	 * This determines if an action should advance on time, frames, or on continue.
	 */
	public enum DialogueEditorWaitTypes {
		/// Wait a certain amount of time before advancing.
		Seconds,
		/// Wait a certain amount of frames before advancing.
		Frames,
		/// Wait until the player presses the action key before advancing.
		Continue
	} // DialogueEditorWaitTypes

	/// Equations used to get Dialoguer variables.
    public enum VariableEditorGetEquation {
		/// Checks if the values are equal.
		Equals,
		/// Checks if the values not equal.
		NotEquals,
		/// Checks if the value is greater than the compared value.
		GreaterThan,
		/// Checks if the value is less than the compared value.
        LessThan,
		/// Checks if the value is equal to or greater than the compared value.
		EqualOrGreaterThan,
		/// Checks if the value is equal to or less than the compared value.
		EqualOrLessThan
    } // VariableEditorGetEquation

	/// Represents the scope of a Dialoguer variable.
    public enum VariableEditorScopes {
		/// Variable usable everywhere.
		Global,
		/// Only usable in this conversation.
        Local
    } // VariableEditorScopes

	/// Equations used to set Dialoguer variables.
	public enum VariableEditorSetEquation {
		/// Set the value equal to an expression.
		Equals,
		/// Add a value to the current value.
		Add,
		/// Subtract a value from the current value.
		Subtract,
		/// Multiply a value by the current value.
		Multiply,
		/// Divide a value by the current value.
		Divide,
		/// Inverses a boolean.
		Toggle
	} // VariableEditorSetEquation

	/// Represents the type of data a Dialoguer variable.
	public enum VariableEditorTypes {
		/// Boolean variable (true/false)
		Boolean,
		/// Float variable (-N..0..N)
		Float,
		/// String variable (array of characters)
		String
	} // VariableEditorTypes
} // DialoguerEditor
