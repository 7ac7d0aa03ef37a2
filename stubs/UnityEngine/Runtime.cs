// Stand-in for the Unity engine's runtime services: Time, Input, Debug, Application, Screen and
// PlayerPrefs, with the enums and attributes the game uses. The host (Engine.cs) drives time, and
// sets the press and the mouse movement that a touch screen would give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Thai, Vietnamese, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TextureFormat { RGB24 }
	public enum Space { World, Self }

	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }

		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
		}

		internal static void Reset() { timeScale = 1; time = 0; deltaTime = 0; }
	}

	public static class Input
	{
		/// <summary>Set by the host: whether the screen is held down in this frame.</summary>
		public static bool press;
		/// <summary>Set by the host: how far the mouse moved in this frame.</summary>
		public static Vector2 mouseDelta;
		static bool wasPressed, down, up;

		internal static void Advance()
		{
			down = press && !wasPressed;
			up = !press && wasPressed;
			wasPressed = press;
		}

		internal static void Reset() { press = wasPressed = down = up = false; mouseDelta = new Vector2(0, 0); }

		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		static byte[] pixels = new byte[0];

		/// <summary>What the last frame drew, as RGB rows from the bottom. Nothing draws here, so it is blank.</summary>
		internal static byte[] Pixels()
		{
			if (pixels.Length != width * height * 3)
				pixels = new byte[width * height * 3];
			return pixels;
		}
	}

	public static class Application
	{
		static SystemLanguage? language;
		static NetworkReachability? reachability;
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");

		/// <summary>The language of the machine's UI culture, unless the host sets one.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				if (language != null)
					return language.Value;
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (culture.Parent.Name != "")
					culture = culture.Parent;
				SystemLanguage found;
				return Enum.TryParse(culture.EnglishName, out found) ? found : SystemLanguage.Unknown;
			}
			set { language = value; }
		}

		/// <summary>From the machine's network state, unless the host sets it.</summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachability != null)
					return reachability.Value;
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { reachability = value; }
		}

		/// <summary>A folder for this user's data, made on first use.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		/// <summary>Writes the screen to a PNG file.</summary>
		public static void CaptureScreenshot(string filename)
		{
			var screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			File.WriteAllBytes(filename, screen.EncodeToPNG());
		}

		internal static void Reset() { language = null; reachability = null; }
	}

	/// <summary>Kept in a file in persistentDataPath, so values last across launches once saved.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = new Dictionary<string, int>();
					if (File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values)
				lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(FilePath, lines);
		}
	}
}
