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
	public static void Launch(string lLanguage = "en_US.UTF-8")
	{
		Environment.SetEnvironmentVariable("LANG", lLanguage);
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

	/// <summary>The board's script, whose button rectangles the taps aim at.</summary>
	public static MenuF Board
	{
		get { return GameObject.Find("Main Camera").GetComponent<MenuF>(); }
	}

	public static void Tap(Rect lButton)
	{
		Player.Tap(lButton.x + lButton.width / 2, lButton.y + lButton.height / 2);
	}

	public static bool Drew(string lWhat)
	{
		return Host.Drawn.Exists(lDrawing => lDrawing.What == lWhat);
	}
}
