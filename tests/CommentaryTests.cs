/*
 * Checks the race commentary on audio channel 3 and the random choice of gap-line variants in
 * SoundF. One race in language 2 is run, and the logged clips are searched for each expected line,
 * its horse-number clip and the order they were played in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CommentaryTests
{
	/// <summary>
	/// The line starting with lLine is in the log, and so is the number clip of the horses it
	/// names, before it (codes F and A) or after it (codes B and C); an empty code names none.
	/// </summary>
	static int AssertCall(List<string> lClips, string lLine, string lCode, int lHorse, int lHorse2 = 0)
	{
		int lAt = lClips.FindIndex(lClip => lClip.StartsWith(lLine));
		Assert.True(lAt >= 0, lLine);
		if (lCode != "")
		{
			string lNumber = lCode[0] == 'F' || lCode[0] == 'A' ? lClips[lAt - 1] : lClips[lAt + 1];
			// The clip is named from the code's first letter, the rest of the code and the horse:
			// code B2 for horse 4 gives BackNo_2_4.
			if (lHorse2 == 0)
				Assert.Equal((lCode[0] == 'F' ? "FrontNo_" : "BackNo_") + lCode.Substring(1) + "_" + lHorse, lNumber);
			else
				Assert.Equal("Front2No_1_" + Math.Min(lHorse, lHorse2) + "_" + Math.Max(lHorse, lHorse2), lNumber);
		}
		return lAt;
	}

	[Fact]
	public void RaceInLanguage2CallsEveryLineInOrderWithTheHorsesNumbers()
	{
		Game.Launch("zh_CN.UTF-8");
		Game.StartRace(Game.Board.ButBetWin[1]);
		Host.Clips.Clear();
		Assert.True(Game.RunUntil(() => SoundF.gSpeakNo == 31, 300));
		// Keeps channel 3 only and strips its 16-character prefix, AudioChannel[3] and the space.
		List<string> lClips = Host.Clips.Where(lClip => lClip.StartsWith("AudioChannel[3] ")).Select(lClip => lClip.Substring(16)).ToList();
		int lFirst = BetF.gFirstHorseNo;
		int lSecond = BetF.gSecondHorseNo;
		int lThird = RunV.gRacRunAIWinner[3];
		List<int> lOrder = new List<int> { AssertCall(lClips, "WaitOpenGate", "", 0), AssertCall(lClips, "OpenGate", "", 0), AssertCall(lClips, "HorseDistance_", "", 0), AssertCall(lClips, "Last400_", "", 0), AssertCall(lClips, "Last200_", "", 0), AssertCall(lClips, "Finish_", "", 0) };
		// Either the winner is called alone, then the second alone or in a photo with the third,
		// or the first two are called together in a photo, then the third.
		if (lClips.Exists(lClip => lClip.StartsWith("FinishWin_")))
		{
			lOrder.Add(AssertCall(lClips, "FinishWin_", SoundF.gFinishWinFB, lFirst));
			if (lClips.Exists(lClip => lClip.StartsWith("FinishSecond_")))
				lOrder.Add(AssertCall(lClips, "FinishSecond_", SoundF.gFinishSecondFB, lSecond));
			else
				lOrder.Add(AssertCall(lClips, "FinishSecondPhoto_", SoundF.gFinishSecondPhotoFB, lSecond, lThird));
		}
		else
		{
			lOrder.Add(AssertCall(lClips, "FinishWinPhoto_", SoundF.gFinishWinPhotoFB, lFirst, lSecond));
			lOrder.Add(AssertCall(lClips, "FinishThird_", SoundF.gFinishThirdFB, lThird));
		}
		// The found positions must already be ascending, so the lines played in the listed order.
		Assert.Equal(lOrder.OrderBy(lAt => lAt), lOrder);
		for (int lHorse = 1; lHorse < 6; lHorse++)
			for (int lHorse2 = lHorse + 1; lHorse2 <= 6; lHorse2++)
				Assert.Equal("Front2No_1_" + lHorse + "_" + lHorse2, ((AudioClip)SoundF.SPKFront2No1.GetValue(lHorse, lHorse2)).name);
	}

	[Fact]
	public void GapLinesDrawANewVariantEachTimeFromAllTheirLoadedSlots()
	{
		int[] lSlots = { 4, 4, 3, 3 };
		HashSet<int>[] lUsed = { new HashSet<int>(), new HashSet<int>(), new HashSet<int>(), new HashSet<int>() };
		int[] lLast = new int[4];
		for (int lDraw = 0; lDraw < 200; lDraw++)
		{
			SoundF.RandNearHorseNo();
			int[] lNow = { SoundF.gSpeak1BodyRndNo, SoundF.gSpeak2BodyRndNo, SoundF.gSpeak3BodyRndNo, SoundF.gBackHorseRndNo };
			for (int lLine = 0; lLine < 4; lLine++)
			{
				// lLast starts at 0, so the first draw always passes; after that no line may
				// repeat its previous variant.
				Assert.NotEqual(lLast[lLine], lNow[lLine]);
				lUsed[lLine].Add(lNow[lLine]);
			}
			lLast = lNow;
		}
		for (int lLine = 0; lLine < 4; lLine++)
			Assert.Equal(Enumerable.Range(1, lSlots[lLine]), lUsed[lLine].OrderBy(lNo => lNo));
	}
}
