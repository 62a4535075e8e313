// Stand-in for the Unity engine: input, screen, time, the application and its resources.
// The host sets what these read through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape, LeftControl }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// A press or a release is seen for exactly one frame.
	public static class Input
	{
		internal static bool mouse, mouseBefore;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && mouseBefore; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath { get; internal set; }

		// The level is built at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit() { Engine.quitCalled = true; }
	}

	// Assets come from the Resources folder beside the build's output.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)), name = Path.GetFileName(path);
			if (!Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder, name + ".*"))
			{
				switch (Path.GetExtension(file))
				{
					case ".png": return new Sprite { name = name };
					case ".wav": return new AudioClip { name = name, length = WavLength(File.ReadAllBytes(file)) };
					case ".ttf": return new Font { name = name, material = new Material { name = name } };
				}
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		// Seconds of sound: the data chunk's size over the byte rate of the fmt chunk.
		static float WavLength(byte[] wav)
		{
			int byteRate = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
			{
				string id = Encoding.ASCII.GetString(wav, at, 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(wav, at + 16);
				if (id == "data") return BitConverter.ToInt32(wav, at + 4) / (float)byteRate;
			}
			return 0f;
		}
	}
}
