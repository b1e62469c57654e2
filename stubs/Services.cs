// Stand-in for the Unity engine (UnityEngine): the engine services the scripts call (assets, GUI,
// saved preferences, screen, input, time, application, system), with working behaviour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// No art ships: each resource is a blank placeholder named after it, a small fully
	/// transparent texture or, asked for as an AudioClip, a silent clip of a short fixed length.
	/// </summary>
	public static class Resources
	{
		public const float ClipLength = 0.5f;
		static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

		public static Object Load(string lPath)
		{
			return Load(lPath, typeof(Texture2D));
		}

		public static Object Load(string lPath, Type lType)
		{
			string lKey = lType.Name + "/" + lPath;
			if (!Loaded.ContainsKey(lKey))
			{
				Object lAsset;
				if (lType == typeof(AudioClip))
					lAsset = new AudioClip { length = ClipLength };
				else
					lAsset = new Texture2D(8, 8, TextureFormat.RGBA32, false);
				lAsset.name = lPath;
				Loaded[lKey] = lAsset;
			}
			return Loaded[lKey];
		}
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	/// <summary>
	/// Draws nothing: each DrawTexture and Label of the frame is recorded with its rectangle on
	/// the screen (after the GUI matrix), which is what the player prints.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));

		static Rect OnScreen(Rect lRect)
		{
			return new Rect(lRect.x * matrix.m00, lRect.y * matrix.m11, lRect.width * matrix.m00, lRect.height * matrix.m11);
		}

		public static void Label(Rect lPosition, string lText)
		{
			Host.Drawn.Add(new Host.Drawing(lText, true, OnScreen(lPosition)));
		}

		public static void DrawTexture(Rect lPosition, Texture lImage)
		{
			Host.Drawn.Add(new Host.Drawing(lImage ? lImage.name : "(none)", false, OnScreen(lPosition)));
		}

		public static void DrawTexture(Rect lPosition, Texture lImage, ScaleMode lScaleMode, bool lAlphaBlend)
		{
			DrawTexture(lPosition, lImage);
		}

		public static void DrawTexture(Rect lPosition, Texture lImage, ScaleMode lScaleMode, bool lAlphaBlend, float lImageAspect)
		{
			DrawTexture(lPosition, lImage);
		}
	}

	/// <summary>
	/// Kept in a file that the host names, one "key, type, value" line each, so a later run sees
	/// what an earlier one saved.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> Values;
		static string LoadedFrom;

		static Dictionary<string, object> Store
		{
			get
			{
				if (Values == null || LoadedFrom != Host.PrefsFile)
				{
					Values = new Dictionary<string, object>();
					LoadedFrom = Host.PrefsFile;
					if (LoadedFrom != null && File.Exists(LoadedFrom))
					{
						foreach (string lLine in File.ReadAllLines(LoadedFrom))
						{
							string[] lParts = lLine.Split('\t', 3);
							if (lParts[1] == "int")
								Values[lParts[0]] = int.Parse(lParts[2], CultureInfo.InvariantCulture);
							else if (lParts[1] == "float")
								Values[lParts[0]] = float.Parse(lParts[2], CultureInfo.InvariantCulture);
							else
								Values[lParts[0]] = lParts[2];
						}
					}
				}
				return Values;
			}
		}

		public static bool HasKey(string lKey) { return Store.ContainsKey(lKey); }
		public static void SetInt(string lKey, int lValue) { Store[lKey] = lValue; }
		public static void SetFloat(string lKey, float lValue) { Store[lKey] = lValue; }
		public static void SetString(string lKey, string lValue) { Store[lKey] = lValue; }
		public static int GetInt(string lKey, int lDefault) { return Store.GetValueOrDefault(lKey) is int lValue ? lValue : lDefault; }
		public static float GetFloat(string lKey, float lDefault) { return Store.GetValueOrDefault(lKey) is float lValue ? lValue : lDefault; }
		public static string GetString(string lKey, string lDefault) { return Store.GetValueOrDefault(lKey) is string lValue ? lValue : lDefault; }

		public static void Save()
		{
			if (LoadedFrom == null)
				return;
			List<string> lLines = new List<string>();
			foreach (KeyValuePair<string, object> lPair in Store)
			{
				string lType = lPair.Value is int ? "int" : lPair.Value is float ? "float" : "string";
				lLines.Add(lPair.Key + "\t" + lType + "\t" + Convert.ToString(lPair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(LoadedFrom, lLines);
		}
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static int sleepTimeout;
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;

		public static bool GetMouseButton(int lButton)
		{
			return lButton == 0 && Host.MouseDown;
		}

		public static void ResetInputAxes()
		{
		}
	}

	public enum EventType
	{
		Repaint,
		Layout
	}

	public class Event
	{
		public Vector2 mousePosition;
		public EventType type;

		public static Event current
		{
			get { return new Event { mousePosition = Host.MousePosition, type = Host.CurrentEvent }; }
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		Japanese
	}

	public static class Application
	{
		/// <summary>Follows the environment's language: zh is Chinese, ja Japanese, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lLang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				if (lLang.StartsWith("zh"))
					return SystemLanguage.Chinese;
				if (lLang.StartsWith("ja"))
					return SystemLanguage.Japanese;
				return SystemLanguage.English;
			}
		}

		/// <summary>The scene switches after the current frame.</summary>
		public static void LoadLevel(string lName)
		{
			Host.PendingScene = lName;
		}
	}

	public static class SystemInfo
	{
		/// <summary>This machine's stable id.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string lId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : string.Empty;
				return lId != string.Empty ? lId : Environment.MachineName;
			}
		}
	}

	public static class Debug
	{
		/// <summary>The player is a release build.</summary>
		public static bool isDebugBuild;

		public static void Log(object lMessage)
		{
			Host.Log.Add(Convert.ToString(lMessage));
		}
	}
}
