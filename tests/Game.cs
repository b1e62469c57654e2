using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, from a fresh PlayerPrefs file, as a new process would.
/// </summary>
public static class Game
{
	public static void Launch()
	{
		Scenes.Register();
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
		Relaunch();
	}

	/// <summary>A later launch: the same saved file, the game's first-load work done again.</summary>
	public static void Relaunch()
	{
		MenuF.gMenuFirstLoad = true;
		AdMobAndroid.destroyBanner();
		Host.MouseDown = false;
		Host.LoadScene("MainMenu");
		Host.Clips.Clear();
		Player.Wait(1.1f);
	}

	public static bool Drew(string lWhat)
	{
		return Host.Drawn.Exists(lDrawing => lDrawing.What == lWhat);
	}
}
