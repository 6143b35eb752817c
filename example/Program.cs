// The start: loads a scene (myCoach_intro when none is named), then reads commands from standard
// input, one a line, and runs one frame after each:
//   send OBJECT METHOD [VALUE]  a tap or button press: SendMessage to the named active object
//   key escape                  the back key
//   wait SECONDS                runs that many seconds of frames
//   show                        prints the active labels and sprites and the music playing
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "myCoach_intro");
		Engine.Frame();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (words[0] == "wait" && words.Length == 2)
			{
				Engine.RunSeconds(float.Parse(words[1], CultureInfo.InvariantCulture));
				continue;
			}
			if (words[0] == "send" && words.Length >= 3) Send(words);
			else if (words[0] == "key" && words.Length == 2 && words[1] == "escape") Engine.PressKey(KeyCode.Escape);
			else if (words[0] == "show") Show();
			else Console.WriteLine("Commands: send OBJECT METHOD [VALUE], key escape, wait SECONDS, show");
			Engine.Frame();
		}
		// As Unity does when the application quits, the prefs are saved.
		ObscuredPrefs.Save();
	}

	static void Send(string[] words)
	{
		GameObject target = GameObject.Find(words[1]);
		if (target == null) Console.WriteLine("No active object " + words[1]);
		else if (words.Length > 3) target.SendMessage(words[2], int.Parse(words[3], CultureInfo.InvariantCulture));
		else target.SendMessage(words[2]);
	}

	static void Show()
	{
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) Console.WriteLine("  " + go.name + ": " + label.text);
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null) Console.WriteLine("  " + go.name + ": [" + sprite.spriteName + "]");
			AudioSource source = go.GetComponent<AudioSource>();
			if (source != null && source.isPlaying) Console.WriteLine("  music: " + source.clip.name);
		}
	}
}
