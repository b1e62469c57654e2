/*
 * Plays whole races through Game.StartRace and Game.RunUntil and checks what is shown and saved:
 * the scene build and gate, the live race, settlement of stakes and records, the replay, photo and
 * payout count, and the return to the board. By the time gRacMode is 6 the results are a full
 * finishing order, and MainF.lFinishStep counts through the payout screens before a tap leaves.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	public RaceTests()
	{
		Game.Launch();
	}

	[Fact]
	public void StartRunsTheRaceSettlesItReplaysPaysOutAndReturnsToTheBoard()
	{
		int lFirst = BetF.gFirstHorseNo;
		int lOther = lFirst == 1 ? 2 : 1;
		// Saved at 99.9% of a level, so this race's result can bring a level-up and its bonus.
		MenuF.gRecordLevelPer = 99.9f;
		MenuF.SaveRecordToPrefs();
		// 20 taps on the drawn first horse and one on another stake 21 credits, leaving 100 - 21 =
		// 79.
		Game.StartRace(Enumerable.Repeat(Game.Board.ButBetWin[lFirst], 20).Append(Game.Board.ButBetWin[lOther]).ToArray());
		Assert.Equal("PlayGround_HK_SaiTin", Host.SceneName);
		Assert.Equal(79, RunV.gCredits);
		MainF lRace = Game.Race;
		// Copied now so the result keys checked after leaving refer to this race's horses.
		long[] lIds = RunV.gRacHORID.ToArray();

		// The scene is built on its first frame; the gate waits, then opens after the countdown.
		Assert.Same(MainF.TexHorse[3], RunV.gRunHorseRenderer[3].renderer.material.mainTexture);
		Assert.Same(MainF.TexJockey[3], RunV.gRunJockeyRenderer[3].renderer.material.mainTexture);
		Assert.NotSame(RunV.gRunHorseRenderer[1].renderer.material, RunV.gRunHorseRenderer[2].renderer.material);
		Assert.Equal("idle", RunV.gGateObject.animation.playing);
		Assert.True(AdMobAndroid.Shown);
		Assert.True(Game.RunUntil(() => RunV.gRacStatus == 8, 10));
		Assert.Equal("OpenGate", RunV.gGateObject.animation.playing);
		Assert.False(AdMobAndroid.Created);

		// The live race: the leading order and the bet icons are drawn, the camera follows, the
		// skip screen slides across.
		Vector3 lCamera = Camera.main.transform.position;
		Player.Wait(3);
		Assert.True(Game.Drew("all_ColourBar") && Game.Drew("No_" + RunV.gRacRunSortHor[1]) && Game.Drew("BetW_no" + lOther));
		Assert.NotEqual(lCamera, Camera.main.transform.position);
		Assert.True(Game.RunUntil(() => Game.Drew("skip_screen02"), 60));
		float lLeft = lRace.lSkipScreenLeft;
		Host.Frame(Player.FrameSeconds);
		// The skip screen moves left 2048 * frame time / 2 each frame, 1024 units a second.
		Assert.Equal(lLeft - 2048 * Player.FrameSeconds / 2, lRace.lSkipScreenLeft, 2);
		Assert.True(Game.RunUntil(() => RunV.gRacMode == 6, 120));
		int[] lOrder = RunV.gRacRunResult.Skip(1).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, lOrder.OrderBy(lNo => lNo));

		// Settled: win pay times stake on the winner; records counted and saved.
		long lWon = (long)Mathf.Floor(BetF.gBetWinPay[lOrder[0]] * BetF.gBetWinBet[lOrder[0]]);
		long lProfit = lWon - 21;
		Assert.Equal(lWon, lRace.lUserTotalTemp);
		Assert.Equal(1, PlayerPrefs.GetFloat("RecordNoofRace", 0));
		Assert.Equal(Math.Max(lProfit, 0), (long)PlayerPrefs.GetFloat("RecordTotalWin", -1));
		Assert.Equal(Math.Max(-lProfit, 0), (long)PlayerPrefs.GetFloat("RecordTotalLost", -1));
		int lBonus = MainF.lLevelUpCredits;
		Assert.Equal(MainF.lNewLevel, PlayerPrefs.GetInt("RecordLevel", -1));
		// 500 bonus credits per new level; with a profit of 5 or more the new level must be 1.
		Assert.Equal(500 * MainF.lNewLevel, lBonus);
		Assert.True(MainF.lNewLevel == 1 || lProfit < 5);
		Assert.Equal(lWon, (long)MenuF.gRecordTopWin[1]);
		Assert.Equal(lWon, (long)PlayerPrefs.GetFloat("RecordTopWin20", 0));

		// The replay, the finish photo and the payout screen, counting the winnings in.
		Assert.True(Game.RunUntil(() => lRace.lShowPhoto, 60));
		Assert.Equal(1, MainF.TexPhoto.renderedCount);
		Player.Wait(1.5f);
		Assert.True(Game.Drew("result") && Game.Drew(RunV.gRacHOREngName[lOrder[0]]) && Game.Drew(lWon.ToString()));
		Assert.True(RunV.gCredits > 79 || lWon == 0);
		Assert.True(Game.RunUntil(() => lRace.lFinishStep >= 3, 120));
		// By step 3 the winnings are fully counted in while the level bonus is still held apart in
		// lCurLevelUpCredits.
		Assert.Equal(79 + lWon, RunV.gCredits);
		Assert.Equal(lBonus, MainF.lCurLevelUpCredits);

		// A tap skips the bonus count, saves and returns to the board.
		Game.Tap(new Rect(400, 300, 100, 100));
		Assert.Equal("MainMenu", Host.SceneName);
		// The tap adds the held bonus at once and saves, with each horse's place under R plus its
		// id.
		long lCredits = 79 + lWon + lBonus;
		Assert.Equal(lCredits, RunV.gCredits);
		Assert.Equal(lCredits, PlayerPrefs.GetFloat("Credits", 0));
		for (int lPlace = 1; lPlace <= 6; lPlace++)
			Assert.Equal(lPlace.ToString(), PlayerPrefs.GetString("R" + lIds[lOrder[lPlace - 1]], ""));
		Player.Wait(1.1f);
		Assert.True(Game.Drew(lCredits.ToString()));
		for (int lHorse = 1; lHorse <= 6; lHorse++)
			Assert.Equal(PlayerPrefs.GetString("R" + RunV.gRacHORID[lHorse], ""), RunV.gRacHORResultList[lHorse]);
	}

	[Fact]
	public void ReplayRunsToTheFinishWithThisRacesSpeeds()
	{
		for (int lRaceNo = 1; lRaceNo <= 2; lRaceNo++)
		{
			Game.StartRace(Game.Board.ButBetWin[1]);
			Assert.True(Game.RunUntil(() => RunV.gRacMode == 6, 200));
			for (int lSlot = 1; lSlot < RunV.gRacReplayHorStr.Length; lSlot++)
				Assert.Equal(RunV.gRacReplayHorStr[lSlot].Split(RunV.gSep).Length, RunV.gRacReplayCurSpeedStr[lSlot].Split(RunV.gSep).Length);
			Assert.True(Game.RunUntil(() => Game.Race.lShowPhoto, 60));
			// Positions run at 100 per unit of gRacDistance, so the third-placed horse is 20 units
			// past the line.
			Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[3]] >= (RunV.gRacDistance + 20) * 100);
			Assert.Equal(1, MainF.TexPhoto.renderedCount);
			Assert.True(Game.RunUntil(() => Game.Race.lFinishStep == 4, 200));
			Game.Tap(new Rect(400, 300, 100, 100));
			Assert.Equal("MainMenu", Host.SceneName);
			Player.Wait(1.1f);
			MenuF.gMenuScreen = 1;
		}
	}

	[Fact]
	public void InRaceSoundAndSpeakerButtonsMuteTheirChannelsAndAreSavedOnLeaving()
	{
		Game.Launch("zh_CN.UTF-8");
		Assert.Equal(0, SoundF.gStopSpeaker);
		Game.StartRace(Game.Board.ButBetWin[1]);
		// Waits for the open gate with music playing on channel 1; channel 3 carries the
		// commentary.
		Assert.True(Game.RunUntil(() => RunV.gRacStatus == 8 && SoundF.AudSource[1].isPlaying, 20));
		Game.Tap(Game.Race.ButSoundOnOff);
		Assert.Equal(1, SoundF.gStopSound);
		Assert.False(SoundF.AudSource[1].isPlaying);
		Assert.True(Game.Drew("Racing_music_OFF"));
		Game.Tap(Game.Race.ButSpeakOnOff);
		Assert.Equal(1, SoundF.gStopSpeaker);
		Assert.False(SoundF.AudSource[3].isPlaying);
		Assert.True(Game.Drew("Racing_sound_OFF"));
		Host.Clips.Clear();
		Player.Wait(5);
		// With both muted, five seconds log no clip on any channel.
		Assert.Empty(Host.Clips);
		Assert.True(Game.RunUntil(() => Game.Race.lFinishStep == 4, 300));
		Game.Tap(new Rect(400, 300, 100, 100));
		Assert.Equal(1, PlayerPrefs.GetInt("StopSound", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("StopSpeaker", 0));
	}
}
