// Stand-in for the Unity engine: the value types, services and attributes that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;

		// The scene's first camera.
		public static Camera main
		{
			get
			{
				// Returns the first camera of any object, untagged or disabled; Unity's
				// Camera.main gives the first enabled camera tagged MainCamera.
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		// Orthographic projection from the camera's position and size onto the screen, in pixels
		// from the bottom-left.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// The viewport rect is ignored, so points map over the whole screen, where Unity maps
			// them into the rect.
			Vector3 c = transform.position;
			float halfHeight = Screen.height / 2f;
			float halfWidth = Screen.width / 2f;
			float unitsToPixels = halfHeight / orthographicSize;
			return new Vector3(halfWidth + (p.x - c.x) * unitsToPixels, halfHeight + (p.y - c.y) * unitsToPixels, p.z - c.z);
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.LoadAtEndOfFrame(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAtEndOfFrame(name); }

		// Ends the run: the start stops reading commands.
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	// No touch screen: taps reach the scripts as messages.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static int touchCount { get { return 0; } }
		/// <summary>
		/// An out-of-range index gives a default touch here; Unity throws.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		// The int form excludes max.
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }

		// The float form includes max.
		public static float Range(float min, float max) { return min + (float)(rng.NextDouble() * (max - min)); }

		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// Keeps what plays: the clip it loops, and every one-shot.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public List<AudioClip> oneShots { get; } = new List<AudioClip>();

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { oneShots.Add(shot); }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("(vibrate)"); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds nothing required, unlike Unity, which adds the
		/// required component too.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
