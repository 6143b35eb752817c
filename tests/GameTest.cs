using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The scripts' singletons and the prefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scenes as example/ builds them, on a fresh prefs file, with the console captured; a
/// script error logged during a test fails it.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		ObscuredPrefs.FilePath = Path.Combine(Path.GetTempPath(), "mycoach-test-" + Guid.NewGuid() + ".prefs");
		Engine.quitRequested = false;
		Scenes.Register();
		Console.SetOut(log);
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	// A tap or button press on an active object, then one frame.
	protected static void Send(string name, string method, object value = null)
	{
		GameObject target = GameObject.Find(name);
		Assert.True(target != null, name + " is not active");
		target.SendMessage(method, value);
		Engine.Frame();
	}

	protected static void Wait(float seconds) { Engine.RunSeconds(seconds); }

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	// Any object of the scene by name, active or not.
	protected static GameObject Any(string name) { return Engine.objects.First(go => go.name == name); }

	protected static string Text(string name) { return Any(name).GetComponent<UILabel>().text; }

	protected static string SpriteName(string name) { return Any(name).GetComponent<UISprite>().spriteName; }

	protected static int Count(string name) { return Engine.objects.Count(go => go.name == name && go.activeInHierarchy); }

	protected static string Music()
	{
		AudioSource source = Any("SoundManager").GetComponent<AudioSource>();
		return source.isPlaying ? source.clip.name : null;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(ObscuredPrefs.FilePath);
		Assert.DoesNotContain("Error:", Log);
	}
}
