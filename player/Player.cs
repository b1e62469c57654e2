using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the game's frames as the engine would and takes the commands of the start: wait S,
/// tap X Y and show.
/// </summary>
public static class Player
{
	public const float FrameSeconds = 0.02f;

	public static void Wait(float lSeconds)
	{
		for (int lFrame = 0; lFrame < Math.Round(lSeconds / FrameSeconds); lFrame++)
			Host.Frame(FrameSeconds);
	}

	/// <summary>Presses at (X, Y) for one frame and releases on the next.</summary>
	public static void Tap(float lX, float lY)
	{
		Host.MousePosition = new Vector2(lX, lY);
		Host.MouseDown = true;
		Host.Frame(FrameSeconds);
		Host.MouseDown = false;
		Host.Frame(FrameSeconds);
	}

	/// <summary>The scene, what the last frame drew, the banner, and the clips started since the last show.</summary>
	public static string Show()
	{
		StringBuilder lText = new StringBuilder();
		lText.AppendLine("scene " + Host.SceneName);
		foreach (Host.Drawing lDrawing in Host.Drawn)
			lText.AppendLine(lDrawing.IsLabel ? "  label \"" + lDrawing.What + "\" " + lDrawing.Where : "  texture " + lDrawing.What + " " + lDrawing.Where);
		lText.AppendLine("banner " + AdMobAndroid.State);
		lText.AppendLine("clips " + string.Join(", ", Host.Clips));
		Host.Clips.Clear();
		return lText.ToString();
	}

	public static void Run(TextReader lInput, TextWriter lOutput)
	{
		Host.SceneLoaded += lName => lOutput.WriteLine("loaded scene " + lName);
		Host.LoadScene("MainMenu");
		string lLine;
		while ((lLine = lInput.ReadLine()) != null)
		{
			string[] lWords = lLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (lWords.Length == 2 && lWords[0] == "wait")
				Wait(float.Parse(lWords[1], CultureInfo.InvariantCulture));
			else if (lWords.Length == 3 && lWords[0] == "tap")
				Tap(float.Parse(lWords[1], CultureInfo.InvariantCulture), float.Parse(lWords[2], CultureInfo.InvariantCulture));
			else if (lWords.Length == 1 && lWords[0] == "show")
				lOutput.Write(Show());
			else if (lWords.Length > 0)
				lOutput.WriteLine("unknown command: " + lLine + " (wait S, tap X Y, show)");
		}
		PlayerPrefs.Save();
	}
}
