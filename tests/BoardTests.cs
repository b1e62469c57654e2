/*
 * Drives the main-menu board as a player would: Game.Tap on the rects in Game.Board, Player.Wait
 * to run frames, and Game.Relaunch to start again from saved PlayerPrefs. Each test then reads the
 * static state in RunV, BetF, MenuF and SoundF, the names drawn, the clips played and the saved
 * keys. MenuF.gMenuScreen holds the view: 0 the board, 1 settings, 2 records, 4 loading.
 * Game.Launch gives a first launch, which opens settings, so most tests close it first.
 */
using UnityEngine;
using Xunit;

public class BoardTests
{
	public BoardTests()
	{
		Game.Launch();
	}

	/// <summary>
	/// Taps close and lets 1.1 s of frames run before anything else is tapped.
	/// </summary>
	static void CloseSettings()
	{
		Game.Tap(Game.Board.ButMenuClose);
		Player.Wait(1.1f);
	}

	[Fact]
	public void FirstLaunchOpensSettingsWith100CreditsTheEnvironmentsLanguageAndSavedRecords()
	{
		// The locale passed here sets the starting language: ja_JP gives 3, and zh_CN is used
		// elsewhere for 2.
		Game.Launch("ja_JP.UTF-8");
		Assert.Equal(1, MenuF.gMenuScreen);
		Assert.True(Game.Drew("Menu_Scr") && Game.Drew("Menu_JPN"));
		Assert.Equal(3, RunV.gLang);
		Assert.Equal(100, RunV.gCredits);
		Assert.Equal(100, PlayerPrefs.GetFloat("Credits", 0));
		Assert.True(PlayerPrefs.HasKey("Power") && PlayerPrefs.HasKey("RecordTopWin20"));
		Assert.Equal(0, PlayerPrefs.GetFloat("RecordNoofRace", -1));
	}

	[Fact]
	public void LaterLaunchLoadsSavedCreditsAndSettingsButZeroCreditsAfterAHandEdit()
	{
		Game.Tap(Game.Board.ButMenuLangRight);
		CloseSettings();
		// One credit on horse 4, then start; after 1.1 s the 99 credits left have been saved for
		// the relaunch to read.
		Game.Tap(Game.Board.ButBetWin[4]);
		Game.Tap(Game.Board.ButStart);
		Player.Wait(1.1f);
		Game.Relaunch();
		Assert.Equal(0, MenuF.gMenuScreen);
		Assert.Equal(99, RunV.gCredits);
		Assert.Equal(2, RunV.gLang);
		// Only the Credits key is rewritten, and the next launch starts at 0 credits rather than
		// taking the 5000.
		PlayerPrefs.SetFloat("Credits", 5000);
		PlayerPrefs.Save();
		Game.Relaunch();
		Assert.Equal(0, RunV.gCredits);
	}

	[Fact]
	public void RaceCardShowsRaceRunnersAndTogglesTheSpeedPowerPanel()
	{
		CloseSettings();
		Assert.True(Game.Drew(RunV.gRacLand == 1 ? RunV.gRacDistance + "g" : RunV.gRacDistance.ToString()));
		Assert.True(Game.Drew(RunV.gRacInt == 1 ? "G1inter" : "G" + (9 - RunV.gRacClass)));
		Assert.True(Game.Drew("weather1") || Game.Drew("weather2") || Game.Drew("weather3"));
		Assert.Equal(6, Host.Drawn.FindAll(lDrawing => lDrawing.What.StartsWith("run")).Count);
		Assert.True(Game.Drew("arrow" + RunV.gRacHORCondition[6]));
		// Horse 6, or 5 when 6 is the favourite; its English name and its win price must both be
		// drawn.
		int lHorse = BetF.gBetWinHot == 6 ? 5 : 6;
		Assert.True(Game.Drew(RunV.gRacHOREngName[lHorse]) && Game.Drew(BetF.gBetWinPay[lHorse].ToString()));
		// The panel replaces the six run entries with six Menu_SP_AP_box drawings, and a second
		// tap removes them.
		Game.Tap(Game.Board.ButMenuSpAPBar);
		Assert.Equal(6, Host.Drawn.FindAll(lDrawing => lDrawing.What == "Menu_SP_AP_box").Count);
		Assert.DoesNotContain(Host.Drawn, lDrawing => lDrawing.What.StartsWith("run"));
		Game.Tap(Game.Board.ButMenuSpAPBar);
		Assert.False(Game.Drew("Menu_SP_AP_box"));
	}

	[Fact]
	public void WinTapStakesOneCreditAndIsRefusedWithNoCredits()
	{
		CloseSettings();
		Game.Tap(Game.Board.ButBetWin[3]);
		// Each tap stakes one credit: two taps give a stake of 2 and 100 - 2 = 98 credits, also
		// drawn.
		Game.Tap(Game.Board.ButBetWin[3]);
		Assert.Equal(2, BetF.gBetWinBet[3]);
		Assert.Equal(98, RunV.gCredits);
		Assert.True(Game.Drew("98"));
		RunV.gCredits = 0;
		Host.Clips.Clear();
		Game.Tap(Game.Board.ButBetWin[5]);
		Assert.Equal(0, BetF.gBetWinBet[5]);
		Assert.Equal(0, RunV.gCredits);
		Assert.Contains("AudioChannel[0] BETCancel (one shot)", Host.Clips);
	}

	[Fact]
	public void QuinellaTapsStakeAPairAndAFullQuinella()
	{
		CloseSettings();
		Game.Tap(Game.Board.ButWinQ);
		Assert.Equal(2, MenuF.gWinQScreen);
		Game.Tap((Rect)Game.Board.ButBetQ.GetValue(2, 4));
		Assert.Equal(1, BetF.gBetQBet[2, 4]);
		// The full quinella on horse 3 stakes one on each of its five pairs, stored lower number
		// first; with the 2-4 stake that is 6 staked and 94 credits left.
		Game.Tap(Game.Board.ButFullBetQ[3]);
		Assert.Equal(new float[] { 1, 1, 1, 1, 1 }, new[] { BetF.gBetQBet[1, 3], BetF.gBetQBet[2, 3], BetF.gBetQBet[3, 4], BetF.gBetQBet[3, 5], BetF.gBetQBet[3, 6] });
		Assert.Equal(94, RunV.gCredits);
		Assert.Equal(6, BetF.gBetTotalQ);
	}

	[Fact]
	public void ClearReturnsEveryStake()
	{
		CloseSettings();
		Game.Tap(Game.Board.ButBetWin[1]);
		Game.Tap(Game.Board.ButWinQ);
		Game.Tap(Game.Board.ButFullBetQ[6]);
		Assert.Equal(94, RunV.gCredits);
		Game.Tap(Game.Board.ButClear);
		Assert.Equal(100, RunV.gCredits);
		Assert.Equal(0, BetF.gBetWinBet[1] + BetF.gBetQBet[1, 6] + BetF.gBetTotalWin + BetF.gBetTotalQ);
	}

	[Fact]
	public void SettingsWrapTheLanguageToggleSpeakerOnlyInLanguage2AndSaveOnClose()
	{
		RunV.gLang = 1;
		// The language wraps both ways: left from 1 gives 3, right from 3 gives 1.
		Game.Tap(Game.Board.ButMenuLangLeft);
		Assert.Equal(3, RunV.gLang);
		Game.Tap(Game.Board.ButMenuSpeak);
		Assert.Equal(1, SoundF.gStopSpeaker);
		Game.Tap(Game.Board.ButMenuLangRight);
		Assert.Equal(1, RunV.gLang);
		Game.Tap(Game.Board.ButMenuLangRight);
		Assert.Equal(2, RunV.gLang);
		// Only the end state is checked: in language 2 both the speaker and the music show off,
		// and after close and relaunch both flags are still 1, so closing saved them.
		Game.Tap(Game.Board.ButMenuSpeak);
		Game.Tap(Game.Board.ButMenuSound);
		Assert.True(Game.Drew("Menu_CHI") && Game.Drew("Menu_sound_off") && Game.Drew("Menu_music_off"));
		CloseSettings();
		Assert.Equal(0, MenuF.gMenuScreen);
		Game.Relaunch();
		Assert.Equal(2, RunV.gLang);
		Assert.Equal(1, SoundF.gStopSpeaker);
		Assert.Equal(1, SoundF.gStopSound);
	}

	[Fact]
	public void RecordsShowTotalsLevelAndTheTopPayoutsFromPlayerPrefs()
	{
		CloseSettings();
		MenuF.gRecordNoofRace = 12;
		MenuF.gRecordTotalWin = 340;
		MenuF.gRecordTotalLost = 56;
		MenuF.gRecordLevel = 25;
		MenuF.gRecordLevelPer = 40;
		MenuF.SaveRecordToPrefs();
		PlayerPrefs.SetInt("RecordTopType7", 2);
		PlayerPrefs.SetFloat("RecordTopPay7", 12.5f);
		PlayerPrefs.SetInt("RecordTopBet7", 4);
		PlayerPrefs.SetFloat("RecordTopWin7", 50);
		PlayerPrefs.SetInt("RecordTopType3", 1);
		PlayerPrefs.SetFloat("RecordTopPay3", 3.5f);
		PlayerPrefs.SetInt("RecordTopBet3", 20);
		PlayerPrefs.SetFloat("RecordTopWin3", 70);
		// Zeroed after saving, so the drawn Lv25 can only come from PlayerPrefs.
		MenuF.gRecordLevel = 0;
		Game.Tap(Game.Board.ButRecord);
		Assert.Equal(2, MenuF.gMenuScreen);
		foreach (string lText in new[] { "12", "$340", "$56", "Lv25", "40%", "level1", "level_BNo6", "W", "3.5", "$70", "Q", "12.5", "$50" })
			Assert.True(Game.Drew(lText), lText);
		// Slot 3 (type 1, drawn W, won 70) is ranked first, slot 7 (type 2, drawn Q, won 50)
		// second, and the third is empty.
		Assert.Equal(new long[] { 1, 2, 0 }, new[] { MenuF.gRecordTopType[1], MenuF.gRecordTopType[2], MenuF.gRecordTopType[3] });
		Game.Tap(Game.Board.ButRecordClose);
		Assert.Equal(0, MenuF.gMenuScreen);
	}

	[Fact]
	public void FreeTopUpAddsACreditEvery4SecondsWhileCreditsAndStakesAreUnder100()
	{
		CloseSettings();
		RunV.gCredits = 97;
		Player.Wait(4.1f);
		Assert.Equal(98, RunV.gCredits);
		// Two stakes leave 96 credits with 2 staked; the top-up brings it to 98 and then stops,
		// since credits plus stakes have reached 100.
		Game.Tap(Game.Board.ButBetWin[2]);
		Game.Tap(Game.Board.ButBetWin[2]);
		Player.Wait(8.1f);
		Assert.Equal(98, RunV.gCredits);
		Player.Wait(4.1f);
		Assert.Equal(98, RunV.gCredits);
	}

	[Fact]
	public void BannerIsShownWhenTheBoardStartsAndOnEachViewSwitch()
	{
		Assert.True(AdMobAndroid.Created && AdMobAndroid.Shown);
		CloseSettings();
		// Once the banner is destroyed, switching to the quinella view must create and show it
		// again.
		AdMobAndroid.destroyBanner();
		Game.Tap(Game.Board.ButWinQ);
		Assert.True(AdMobAndroid.Created && AdMobAndroid.Shown);
	}

	[Fact]
	public void StartShowsLoadingSavesCreditsAndLoadsTheRaceAfterASecond()
	{
		CloseSettings();
		Game.Tap(Game.Board.ButBetWin[1]);
		Game.Tap(Game.Board.ButStart);
		Assert.Equal(4, MenuF.gMenuScreen);
		Assert.True(Game.Drew("loading"));
		// At 0.8 s the board scene is still loaded; by 1.1 s the race scene is.
		Player.Wait(0.8f);
		Assert.Equal("MainMenu", Host.SceneName);
		Player.Wait(0.3f);
		Assert.Equal("PlayGround_HK_SaiTin", Host.SceneName);
		Assert.Equal(99, PlayerPrefs.GetFloat("Credits", 0));
	}
}
