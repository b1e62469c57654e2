// Stand-in for the Unity engine (UnityEngine): the engine's own part that the player drives. It
// keeps the current scene's objects, loads scenes by name, runs frames (Start, Update, OnGUI found
// by name as the engine does), holds the input, and records what a frame drew and which clips
// started.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public struct Drawing
		{
			public string What;
			public bool IsLabel;
			public Rect Where;

			public Drawing(string lWhat, bool lIsLabel, Rect lWhere)
			{
				What = lWhat;
				IsLabel = lIsLabel;
				Where = lWhere;
			}
		}

		/// <summary>Scene builders by name: each makes the scene's objects and attaches its scripts.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static readonly List<string> Clips = new List<string>();
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> SceneLoaded;
		public static string SceneName;
		public static string PendingScene;
		public static string PrefsFile;
		public static int ScreenWidth = 960;
		public static int ScreenHeight = 640;
		public static bool MouseDown;
		public static Vector2 MousePosition;
		public static EventType CurrentEvent = EventType.Repaint;
		/// <summary>Seconds of frames run since the host started.</summary>
		public static float Time;
		static readonly HashSet<MonoBehaviour> Started = new HashSet<MonoBehaviour>();

		public static void LoadScene(string lName)
		{
			Objects.Clear();
			Started.Clear();
			PendingScene = null;
			SceneName = lName;
			Scenes[lName]();
			SceneLoaded?.Invoke(lName);
		}

		/// <summary>
		/// One frame of lSeconds: Start for scripts that have not started, then every Update, then
		/// every OnGUI for the layout event and again for the repaint event, whose drawing is what
		/// the frame drew; a scene asked for during the frame loads after it.
		/// </summary>
		public static void Frame(float lSeconds)
		{
			UnityEngine.Time.deltaTime = lSeconds;
			Time += lSeconds;
			List<MonoBehaviour> lScripts = new List<MonoBehaviour>();
			foreach (GameObject lObject in Objects.ToArray())
				lScripts.AddRange(lObject.GetComponents<MonoBehaviour>());
			foreach (MonoBehaviour lScript in lScripts)
			{
				if (Started.Add(lScript))
					Call(lScript, "Start");
			}
			foreach (MonoBehaviour lScript in lScripts)
				Call(lScript, "Update");
			foreach (EventType lEvent in new[] { EventType.Layout, EventType.Repaint })
			{
				CurrentEvent = lEvent;
				Drawn.Clear();
				foreach (MonoBehaviour lScript in lScripts)
					Call(lScript, "OnGUI");
			}
			if (PendingScene != null)
				LoadScene(PendingScene);
		}

		static void Call(MonoBehaviour lScript, string lMethod)
		{
			MethodInfo lInfo = lScript.GetType().GetMethod(lMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (lInfo != null)
			{
				try
				{
					lInfo.Invoke(lScript, null);
				}
				catch (TargetInvocationException lError)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(lError.InnerException).Throw();
				}
			}
		}
	}
}
