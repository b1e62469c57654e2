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

	/// <summary>The race scene's script.</summary>
	public static MainF Race
	{
		get { return GameObject.Find("Main Camera").GetComponent<MainF>(); }
	}

	/// <summary>Runs frames until the condition holds; false if it never did within the time.</summary>
	public static bool RunUntil(Func<bool> lCondition, float lMaxSeconds = 300)
	{
		for (float lTime = 0; lTime < lMaxSeconds; lTime += Player.FrameSeconds)
		{
			if (lCondition())
				return true;
			Host.Frame(Player.FrameSeconds);
		}
		return lCondition();
	}

	/// <summary>Closes the first launch's settings, stakes the taps given, and starts the race.</summary>
	public static void StartRace(params Rect[] lBets)
	{
		Tap(Board.ButMenuClose);
		Player.Wait(1.1f);
		foreach (Rect lBet in lBets)
			Tap(lBet);
		Tap(Board.ButStart);
		Player.Wait(1.1f);
	}

	public static bool Drew(string lWhat)
	{
		return Host.Drawn.Exists(lDrawing => lDrawing.What == lWhat);
	}
}
