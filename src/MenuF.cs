/*
 * Runs the pre-race betting scene. On Start it restores credits, settings and records from
 * PlayerPrefs, or creates them on a first run, then rolls a random race, loads textures and lays
 * out button rectangles. Each GUI event, OnGUI redraws the board, ticks millisecond countdowns and
 * sends presses to CheckInputButton. The static gMenuScreen and gWinQScreen fields pick what is
 * drawn and which buttons respond. Credits and the level record are saved alongside an encoded
 * copy under a random key, and are zeroed on load when the two disagree. Pressing Start shows a
 * 1000 ms loading screen, which then saves credits and loads the race level.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MenuF : UnityEngine.MonoBehaviour
{
	public static int gDevice = 1;
	public static bool gAndroid = true;
	public UnityEngine.GUISkin MenuSkin;
	/// <summary>
	/// Chooses the betting grid: 1 shows the Win grid of per-horse odds and 2 the Q grid of horse
	/// pairs. Start resets it to 1 and the WinQ button flips it.
	/// </summary>
	public static int gWinQScreen;
	/// <summary>
	/// Says which overlay sits over the board: 0 none, with input going to the betting buttons; 1
	/// the settings menu; 2 the record; 3 the shop; 4 the loading screen before the race level. Any
	/// nonzero value makes OnGUI gray the board colours.
	/// </summary>
	public static int gMenuScreen;
	/// <summary>
	/// Highlighted shop row, 1 to 5. DrawShop puts the select bar at top 153 plus 66 per row after
	/// the first, so row 3 sits at 285.
	/// </summary>
	public static int gShopSelect;
	/// <summary>
	/// When 1, the Win grid shows speed and power bars and last-five results. When 0, the
	/// running-method icons and the gRacUser name lists are drawn in that column instead.
	/// </summary>
	public static int gMenuSPAPBar;
	/// <summary>
	/// Guards the one-time work in Start: the prefs restore, jockey info and shared textures. Being
	/// static, it stays false when the scene is loaded again.
	/// </summary>
	public static bool gMenuFirstLoad = true;
	/// <summary>
	/// Race count and win and loss totals shown on the record screen. SaveRecordToPrefs stores them
	/// as floats.
	/// </summary>
	public static long gRecordNoofRace;
	public static long gRecordTotalWin;
	public static long gRecordTotalLost;
	/// <summary>
	/// The four top-record arrays run in parallel and are 1-based: slot 0 is unused and slots 1 to
	/// 20 hold ranks sorted by getRecordTop20FromPrefs. Type 1 prints as W and any other positive
	/// type as Q; type 0 marks an empty slot.
	/// </summary>
	public static long[] gRecordTopType = new long[21];
	public static float[] gRecordTopPay = new float[21];
	public static long[] gRecordTopBet = new long[21];
	public static float[] gRecordTopWin = new float[21];
	/// <summary>
	/// Level and percent. Their saved values are checked against encoded copies kept under the
	/// "Power" and "OKTemp" keys.
	/// </summary>
	public static int gRecordLevel;
	public static float gRecordLevelPer;
	/// <summary>
	/// These textures are static, so LoadPubTexture fills the shared ones once per app run.
	/// LoadTexture replaces the race-dependent ones each time Start runs.
	/// </summary>
	public static UnityEngine.Texture TexBG;
	public static UnityEngine.Texture TexBGQ;
	public static UnityEngine.Texture TexBetButtonOff;
	public static UnityEngine.Texture TexBetButtonOn;
	public static UnityEngine.Texture TexLand;
	public static UnityEngine.Texture TexClass;
	public static UnityEngine.Texture TexWeather;
	/// <summary>
	/// Indexed directly by a horse's condition value. LoadPubTexture loads entries 1 to 5 and
	/// leaves entry 0 empty.
	/// </summary>
	public static UnityEngine.Texture[] TexArrow = new UnityEngine.Texture[6];
	/// <summary>
	/// One running-method icon per horse, 1-based. The array is sized from RunV.gNoofRacingHorse
	/// when the class is first initialised.
	/// </summary>
	public static UnityEngine.Texture[] TexHorseRM = new UnityEngine.Texture[RunV.gNoofRacingHorse + 1];
	public static UnityEngine.Texture TexButtonLight;
	public static UnityEngine.Texture TexButtonStartLight;
	public static UnityEngine.Texture TexButtonClearlight;
	public static UnityEngine.Texture TexButtonOtherLight;
	public static UnityEngine.Texture TexButtonQ;
	public static UnityEngine.Texture Texbutton_light_big;
	/// <summary>
	/// Frames 1 to 6 of the animated Start button; entry 0 is never loaded.
	/// </summary>
	public static UnityEngine.Texture[] Texbutton_START = new UnityEngine.Texture[7];
	public static UnityEngine.Texture TexGround;
	public static UnityEngine.Texture Texshop;
	public static UnityEngine.Texture TexOK_light;
	public static UnityEngine.Texture TexSelect_light;
	public static UnityEngine.Texture TexLoading;
	public static UnityEngine.Texture TexMenu_Scr;
	public static UnityEngine.Texture TexMenu_CHI;
	public static UnityEngine.Texture TexMenu_ENG;
	public static UnityEngine.Texture TexMenu_JPN;
	public static UnityEngine.Texture TexMenu_L_light;
	public static UnityEngine.Texture TexMenu_R_light;
	public static UnityEngine.Texture TexMenu_music_off;
	public static UnityEngine.Texture TexMenu_sound_off;
	public static UnityEngine.Texture TexMenu_AP_bar;
	public static UnityEngine.Texture TexMenu_SP_bar;
	public static UnityEngine.Texture TexMenu_SP_AP_box;
	/// <summary>
	/// Tip icons 1 to 4 drawn by DrawSPAPInfo; entry 0 is never loaded.
	/// </summary>
	public static UnityEngine.Texture[] TexMenu_tip = new UnityEngine.Texture[5];
	public static UnityEngine.Texture Texrecord;
	/// <summary>
	/// Nine level badge backgrounds, 0 to 8, one per band of 20 levels. Draw_Level lays the number
	/// textures from Texlevel_BNo (1 to 20) over them.
	/// </summary>
	public static UnityEngine.Texture[] Texlevel = new UnityEngine.Texture[9];
	public static UnityEngine.Texture[] Texlevel_BNo = new UnityEngine.Texture[21];
	public static UnityEngine.Texture Texnetwork;
	/// <summary>
	/// Pointer position for this GUI call. It is set to -100,-100 when nothing is pressed, so it
	/// lands on no button.
	/// </summary>
	public UnityEngine.Vector2 lPressPos;
	public bool isPress;
	/// <summary>
	/// Milliseconds during which CheckInputButton is skipped. Start and the menu and record close
	/// buttons set it to 1000, so a held press does not fall through to the board.
	/// </summary>
	public float lPressHold;
	/// <summary>
	/// The l*Interval fields are millisecond countdowns. A press sets one to 300, and
	/// DrawButtonShine lowers it and draws that button's highlight while it stays positive.
	/// </summary>
	public float lBetWinInterval;
	public int lBetWinHorseNo;
	public float lBetQInterval;
	public int lBetQHorseNo1;
	public int lBetQHorseNo2;
	/// <summary>
	/// Countdown and on/off phase of the 600 ms blink of the favourite's odds in DisplayBetInfo.
	/// </summary>
	public float lHotBlinkInterval;
	public bool lHotBlinkOn;
	public float lStartInterval;
	public float lClearInterval;
	public float lShopOKInterval;
	public float lMenuLeftInterval;
	public float lMenuRightInterval;
	public float lButtonStartInterval;
	public int lButtonStartNo;
	/// <summary>
	/// Horse whose full-Q button was pressed last; the partners' highlights are placed relative to
	/// it.
	/// </summary>
	public int lButtonFullQNo;
	/// <summary>
	/// Slot 0 times the highlight on the big full-Q button. Slot n times the highlight on the pair
	/// cell formed with horse n.
	/// </summary>
	public float[] lFullQNoInterval;
	public float lOtherInterval;
	/// <summary>
	/// Which side button lights up: 1 is the menu button at top 30, 2 the record button at 211, and
	/// 3 the slot below them at 392.
	/// </summary>
	public int lOtherNo;
	/// <summary>
	/// lLoadingInterval is the loading screen countdown that runs before the race level loads.
	/// </summary>
	public bool lLoading;
	public float lLoadingInterval;
	/// <summary>
	/// While this is true, OnGUI polls PurchaseFinished on every call. lPurchaseItem, 1 to 5,
	/// selects the credit pack to grant.
	/// </summary>
	public bool lPurchaseProcess;
	public int lPurchaseItem;
	/// <summary>
	/// Set when a purchase reports status 3. DrawShop then overlays the network texture.
	/// </summary>
	public bool lNetworkError;
	/// <summary>
	/// Set on every OnGUI call: white and yellow on the bare board, both gray while an overlay is
	/// open, so text drawn with them dims under the overlay.
	/// </summary>
	public static UnityEngine.Color lDefaultColor;
	public static UnityEngine.Color lYellowColor;
	/// <summary>
	/// Hit rectangles in screen pixels, filled by Init_Button from virtual coordinates. ButBetWin
	/// and ButFullBetQ are 1-based by horse; ButBetQ is filled only where the first index is below
	/// the second.
	/// </summary>
	public UnityEngine.Rect[] ButBetWin;
	public UnityEngine.Rect ButStart;
	public UnityEngine.Rect ButClear;
	public UnityEngine.Rect ButMenu;
	public UnityEngine.Rect ButRecord;
	public UnityEngine.Rect ButRecordClose;
	public UnityEngine.Rect ButWinQ;
	public UnityEngine.Rect[,] ButBetQ;
	public UnityEngine.Rect[] ButFullBetQ;
	public UnityEngine.Rect ButMenuClose;
	public UnityEngine.Rect ButMenuLangLeft;
	public UnityEngine.Rect ButMenuLangRight;
	public UnityEngine.Rect ButMenuSpeak;
	public UnityEngine.Rect ButMenuSound;
	public UnityEngine.Rect ButMenuSpAPBar;
	public string lPressStr;
	public float lShowAdvInterval;
	public float lAddCreditsInterval;
	/// <summary>
	/// While gShowTopAdv is true, OnGUI counts gShowTopInterval down in milliseconds. When it
	/// reaches zero, the banner is rebuilt through StartAdmobAdv.
	/// </summary>
	public static bool gShowTopAdv;
	public static float gShowTopInterval;

	/// <summary>
	/// Gives each per-horse array one extra slot, so horses can be indexed 1 to
	/// RunV.gNoofRacingHorse and slot 0 is left over. The horse count is read when the component is
	/// constructed.
	/// </summary>
	public MenuF()
	{
		this.lFullQNoInterval = new float [RunV.gNoofRacingHorse + 1];
		this.ButBetWin = new UnityEngine.Rect [RunV.gNoofRacingHorse + 1];
		this.ButBetQ = new UnityEngine.Rect[RunV.gNoofRacingHorse + 1, RunV.gNoofRacingHorse + 1];
		this.ButFullBetQ = new UnityEngine.Rect [RunV.gNoofRacingHorse + 1];
	}

	/// <summary>
	/// Sets the scene up on every load. The prefs and shared-texture work runs once per app run;
	/// the rest rolls a new race and rebuilds per-race state. getRNDDistance must run before
	/// LoadTexture, because LoadTexture picks textures from the land, distance, class and weather
	/// it sets. Init_Button runs last.
	/// </summary>
	public virtual void Start()
	{
		MenuF.gMenuScreen = 0;
		// Ignores input for the first 1000 ms of the scene.
		this.lPressHold = 1000;
		MenuF.gShowTopAdv = false;
		MenuF.gShowTopInterval = 0;
		if (MenuF.gMenuFirstLoad)
		{
			// A value of 0 is Unity's never-sleep setting, so the screen does not dim while the
			// game runs.
			UnityEngine.Screen.sleepTimeout = 0;
			// A save counts as complete only when all seven keys exist. If any one is missing, the
			// game starts fresh and overwrites credits, settings and records.
			if (UnityEngine.PlayerPrefs.HasKey("Credits") && UnityEngine.PlayerPrefs.HasKey("DDCR") && UnityEngine.PlayerPrefs.HasKey("TimeLog") && UnityEngine.PlayerPrefs.HasKey("Lang") && UnityEngine.PlayerPrefs.HasKey("Power") && UnityEngine.PlayerPrefs.HasKey("OKTemp") && UnityEngine.PlayerPrefs.HasKey("REM"))
			{
				MenuF.getCredits();
				RunV.gLang = UnityEngine.PlayerPrefs.GetInt("Lang", 1);
				SoundF.gStopSound = UnityEngine.PlayerPrefs.GetInt("StopSound", 0);
				SoundF.gStopSpeaker = UnityEngine.PlayerPrefs.GetInt("StopSpeaker", 0);
				// Out-of-range saved values are replaced by defaults and saved again; for example,
				// a stored Lang of 5 becomes 1.
				if (RunV.gLang < 1 || RunV.gLang > 3)
				{
					RunV.gLang = 1;
					MenuF.SaveMenuSetup();
				}
				if (SoundF.gStopSound < 0 || SoundF.gStopSound > 1)
				{
					SoundF.gStopSound = 0;
					MenuF.SaveMenuSetup();
				}
				if (SoundF.gStopSpeaker < 0 || SoundF.gStopSpeaker > 1)
				{
					SoundF.gStopSpeaker = 0;
					MenuF.SaveMenuSetup();
				}
			}
			else
			{
				// A first run opens the settings menu over the board, so the language choice is
				// shown straight away.
				MenuF.gMenuScreen = 1;
				SoundF.gStopSound = 0;
				SoundF.gStopSpeaker = 0;
				// Language codes used throughout the file are 1 for English labels, 2 for Chinese
				// and 3 for Japanese. Here the code is taken from the device language.
				if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Chinese)
					RunV.gLang = 2;
				else if (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese)
					RunV.gLang = 3;
				else
					RunV.gLang = 1;
				// SaveMenuSetup also turns the speaker off unless the language is 2.
				MenuF.SaveMenuSetup();
				// A new player starts with 100 credits, which SaveCredits stores together with its
				// encoded copy.
				RunV.gCredits = 100L;
				MenuF.SaveCredits();
				MenuF.ResetRecord();
			}
			RunF.getHorseJockeyInfo();
			this.LoadPubTexture();
			MenuF.gMenuFirstLoad = false;
		}
		// The banner is created on every Start, not only on the first load.
		this.StartAdmobAdv();
		SoundF.Prepare_AudioChannel();
		SoundF.Prepare_PubSound();
		this.getRNDDistance();
		// Cached screen size, used by OnGUI for the full-screen background.
		RunV.gRunScreenWidth = UnityEngine.Screen.width;
		RunV.gRunScreenHeight = UnityEngine.Screen.height;
		// Each scene opens on the Win grid, with the first shop row highlighted and the Start
		// animation at frame 1.
		MenuF.gWinQScreen = 1;
		MenuF.gShopSelect = 1;
		this.lLoading = false;
		this.lLoadingInterval = 0;
		this.lButtonStartNo = 1;
		MainF.StartRun();
		RunF.getTempHorseInfo();
		RunF.getTempJockeyInfo();
		BetF.InitBetting();
		this.LoadTexture();
		this.Init_Button();
	}

	/// <summary>
	/// Loads the race-independent textures into the static fields. Most loops start at 1 because
	/// slot 0 is unused; Texlevel starts at 0. Resource names are built from the index, so i = 3
	/// loads "arrow3" and "level_BNo3".
	/// </summary>
	public virtual void LoadPubTexture()
	{
		int i;
		i = 1;
		for (; i < MenuF.TexArrow.Length; i = checked(i + 1))
			MenuF.TexArrow[i] = (UnityEngine.Texture)UnityEngine.Resources.Load("arrow" + i.ToString());
		MenuF.TexBG = (UnityEngine.Texture)UnityEngine.Resources.Load("main_win");
		MenuF.TexBGQ = (UnityEngine.Texture)UnityEngine.Resources.Load("main_Q");
		MenuF.TexBetButtonOff = (UnityEngine.Texture)UnityEngine.Resources.Load("button");
		MenuF.TexBetButtonOn = (UnityEngine.Texture)UnityEngine.Resources.Load("button_light");
		MenuF.TexButtonLight = (UnityEngine.Texture)UnityEngine.Resources.Load("button_light");
		MenuF.TexButtonStartLight = (UnityEngine.Texture)UnityEngine.Resources.Load("button_START_light");
		MenuF.TexButtonClearlight = (UnityEngine.Texture)UnityEngine.Resources.Load("button_CLEAR_light");
		MenuF.TexButtonOtherLight = (UnityEngine.Texture)UnityEngine.Resources.Load("button_MENU_RECORD_SHOP_light");
		MenuF.TexButtonQ = (UnityEngine.Texture)UnityEngine.Resources.Load("button_Q");
		MenuF.Texbutton_light_big = (UnityEngine.Texture)UnityEngine.Resources.Load("button_light_big");
		MenuF.Texshop = (UnityEngine.Texture)UnityEngine.Resources.Load("shop");
		MenuF.TexOK_light = (UnityEngine.Texture)UnityEngine.Resources.Load("OK_light");
		MenuF.TexSelect_light = (UnityEngine.Texture)UnityEngine.Resources.Load("select_light");
		MenuF.TexLoading = (UnityEngine.Texture)UnityEngine.Resources.Load("loading");
		MenuF.TexMenu_Scr = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_Scr");
		MenuF.TexMenu_CHI = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_CHI");
		MenuF.TexMenu_ENG = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_ENG");
		MenuF.TexMenu_JPN = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_JPN");
		MenuF.TexMenu_L_light = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_L_light");
		MenuF.TexMenu_R_light = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_R_light");
		MenuF.TexMenu_music_off = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_music_off");
		MenuF.TexMenu_sound_off = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_sound_off");
		// Start frames are named "button_START01" to "button_START06". The fixed "0" prefix fits
		// only single-digit indices, which an array length of 7 keeps.
		i = 1;
		for (; i < MenuF.Texbutton_START.Length; i = checked(i + 1))
			MenuF.Texbutton_START[i] = (UnityEngine.Texture)UnityEngine.Resources.Load("button_START0" + i.ToString());
		MenuF.TexMenu_AP_bar = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_AP_bar");
		MenuF.TexMenu_SP_bar = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_SP_bar");
		MenuF.TexMenu_SP_AP_box = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_SP_AP_box");
		MenuF.TexMenu_tip[1] = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_tip01");
		MenuF.TexMenu_tip[2] = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_tip02");
		MenuF.TexMenu_tip[3] = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_tip03");
		MenuF.TexMenu_tip[4] = (UnityEngine.Texture)UnityEngine.Resources.Load("Menu_tip04");
		MenuF.Texrecord = (UnityEngine.Texture)UnityEngine.Resources.Load("record");
		i = 0;
		for (; i < MenuF.Texlevel.Length; i = checked(i + 1))
			MenuF.Texlevel[i] = (UnityEngine.Texture)UnityEngine.Resources.Load("level" + i.ToString());
		i = 1;
		for (; i < MenuF.Texlevel_BNo.Length; i = checked(i + 1))
			MenuF.Texlevel_BNo[i] = (UnityEngine.Texture)UnityEngine.Resources.Load("level_BNo" + i.ToString());
		MenuF.Texnetwork = (UnityEngine.Texture)UnityEngine.Resources.Load("network");
	}

	/// <summary>
	/// Chooses the race-dependent textures from values set by getRNDDistance. A value with no
	/// matching branch leaves the previous texture in place; for example, a land other than 1 or 3
	/// keeps the earlier TexLand and TexGround.
	/// </summary>
	public virtual void LoadTexture()
	{
		int horse;
		switch (RunV.gRacLand)
		{
			case 1:
			{
				// Turf texture names add "g" to the distance, so 1400 loads "1400g". Land 3 uses
				// the bare distance, such as "1650", with the "ground01" strip.
				MenuF.TexLand = (UnityEngine.Texture)UnityEngine.Resources.Load(RunV.gRacDistance.ToString() + "g");
				MenuF.TexGround = (UnityEngine.Texture)UnityEngine.Resources.Load("ground");
				break;
			}
			case 3:
			{
				MenuF.TexLand = (UnityEngine.Texture)UnityEngine.Resources.Load(RunV.gRacDistance.ToString());
				MenuF.TexGround = (UnityEngine.Texture)UnityEngine.Resources.Load("ground01");
				break;
			}
		}
		// The international flag wins over class: class 8 with gRacInt 1 loads "G1inter", not
		// "G1". Classes other than 6, 7 and 8 keep the previous texture.
		if (RunV.gRacInt == 1)
			MenuF.TexClass = (UnityEngine.Texture)UnityEngine.Resources.Load("G1inter");
		else if (RunV.gRacClass == 8)
			MenuF.TexClass = (UnityEngine.Texture)UnityEngine.Resources.Load("G1");
		else if (RunV.gRacClass == 7)
			MenuF.TexClass = (UnityEngine.Texture)UnityEngine.Resources.Load("G2");
		else if (RunV.gRacClass == 6)
			MenuF.TexClass = (UnityEngine.Texture)UnityEngine.Resources.Load("G3");
		// Weather 1 to 3 share one icon, 4 and 5 share a second, and 6 uses a third.
		switch (RunV.gRacWeather)
		{
			case 1:
			case 2:
			case 3:
			{
				MenuF.TexWeather = (UnityEngine.Texture)UnityEngine.Resources.Load("weather1");
				break;
			}
			default:
			{
				if (RunV.gRacWeather == 4 || RunV.gRacWeather == 5)
					MenuF.TexWeather = (UnityEngine.Texture)UnityEngine.Resources.Load("weather2");
				else if (RunV.gRacWeather == 6)
					MenuF.TexWeather = (UnityEngine.Texture)UnityEngine.Resources.Load("weather3");
				break;
			}
		}
		horse = 1;
		for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
		{
			// Running methods are compared as strings. Single digits map to run01 to run04; "12",
			// "23" and "34" to run05 to run07; "123" and "234" to run09 and run10. Anything else,
			// including an empty or unknown value, gets run08.
			string runMethod = RunV.gRacHORBRunningMethod[horse];
			if (runMethod == "1")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run01");
			else if (runMethod == "2")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run02");
			else if (runMethod == "3")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run03");
			else if (runMethod == "4")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run04");
			else if (runMethod == "12")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run05");
			else if (runMethod == "23")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run06");
			else if (runMethod == "34")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run07");
			else if (runMethod == "123")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run09");
			else if (runMethod == "234")
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run10");
			else
				MenuF.TexHorseRM[horse] = (UnityEngine.Texture)UnityEngine.Resources.Load("run08");
		}
	}

	/// <summary>
	/// Rolls the race's class, weather, land and distance with Random.value. It writes only RunV
	/// fields and must run before LoadTexture.
	/// </summary>
	public virtual void getRNDDistance()
	{
		// Floor(value*10) equals 8 for values from 0.8 to just under 0.9, about one roll in ten.
		// Those rolls get the class 8 international race.
		if (UnityEngine.Mathf.Floor(UnityEngine.Random.value * 10) == 8)
		{
			RunV.gRacClass = 8;
			RunV.gRacInt = 1;
		}
		else
		{
			// Otherwise the class is Floor(value*3)+6: a value of 0.2 gives 6, 0.5 gives 7 and 0.9
			// gives 8, all with gRacInt 0.
			RunV.gRacClass = checked((int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3) + 6));
			RunV.gRacInt = 0;
		}
		// About one race in twenty gets weather 4 to 6; the rest get 1 to 3, using the same
		// Floor(value*3) pattern.
		if (UnityEngine.Mathf.Floor(UnityEngine.Random.value * 20) == 8)
			RunV.gRacWeather = checked((int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3) + 4));
		else
			RunV.gRacWeather = checked((int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3) + 1));
		// A landPick of 1, about a quarter of rolls, gives land 3; picks 0, 2 and 3 give land 1.
		float landPick = UnityEngine.Mathf.Floor(UnityEngine.Random.value * 4);
		if (landPick == 1)
		{
			RunV.gRacLand = 3;
			float dirtDistancePick = UnityEngine.Mathf.Floor(UnityEngine.Random.value * 4);
			// Picks 1 to 3 choose 1200, 1650 and 1800, and pick 0 falls through to 2000. Each
			// distance therefore comes up about a quarter of the time on this land.
			if (dirtDistancePick == 1)
				RunV.gRacDistance = 1200;
			else if (dirtDistancePick == 2)
				RunV.gRacDistance = 1650;
			else if (dirtDistancePick == 3)
				RunV.gRacDistance = 1800;
			else
				RunV.gRacDistance = 2000;
		}
		else
		{
			RunV.gRacLand = 1;
			// Picks 1 to 6 choose 1000 to 2000 in steps of 200, and pick 0 falls through to 2400.
			float turfDistancePick = UnityEngine.Mathf.Floor(UnityEngine.Random.value * 7);
			if (turfDistancePick == 1)
				RunV.gRacDistance = 1000;
			else if (turfDistancePick == 2)
				RunV.gRacDistance = 1200;
			else if (turfDistancePick == 3)
				RunV.gRacDistance = 1400;
			else if (turfDistancePick == 4)
				RunV.gRacDistance = 1600;
			else if (turfDistancePick == 5)
				RunV.gRacDistance = 1800;
			else if (turfDistancePick == 6)
				RunV.gRacDistance = 2000;
			else
				RunV.gRacDistance = 2400;
		}
	}

	/// <summary>
	/// Clears input state and computes each button's hit rectangle. Coordinates come from a fixed
	/// virtual layout passed through PubF.ALeft, ATop, AWidth and AHeight, so the rects follow
	/// whatever scaling PubF applies when this runs.
	/// </summary>
	public virtual void Init_Button()
	{
		int first;
		int second;
		// Drops any input state left from the previous scene and turns off multi-touch, so only
		// one touch is tracked.
		UnityEngine.Input.ResetInputAxes();
		UnityEngine.Input.multiTouchEnabled = false;
		// Empties the last-button state that PubF keeps between presses.
		PubF.gButLastStr = string.Empty;
		PubF.gButInterval = 0;
		this.lBetWinInterval = 0;
		this.lBetQInterval = 0;
		first = 1;
		for (; first <= RunV.gNoofRacingHorse; first = checked(first + 1))
		{
			// The Win buttons form one column with a step of 76 units: horse 3 sits at top 93+76*2
			// = 245.
			this.ButBetWin[first] = new UnityEngine.Rect(PubF.ALeft(734), PubF.ATop(checked(93 + (76 * (first - 1)))), PubF.AWidth(123), PubF.AHeight(73));
		}
		first = 1;
		for (; first <= checked(RunV.gNoofRacingHorse - 1); first = checked(first + 1))
		{
			second = checked(first + 1);
			// Only pairs with first below second get a rect. The column follows the second horse
			// and the row follows the first, so pair 2,4 sits at left 21+143*3 = 450, top 168+80 =
			// 248.
			for (; second <= RunV.gNoofRacingHorse; second = checked(second + 1))
				this.ButBetQ[first, second] = new UnityEngine.Rect(PubF.ALeft(checked(21 + (143 * (second - 1)))), PubF.ATop(checked(168 + (80 * (first - 1)))), PubF.AWidth(123), PubF.AHeight(73));
		}
		first = 1;
		for (; first <= RunV.gNoofRacingHorse; first = checked(first + 1))
		{
			// The full-Q buttons form a row above the grid at top 90, one per horse, each 143
			// units to the right of the previous one.
			this.ButFullBetQ[first] = new UnityEngine.Rect(PubF.ALeft(checked(7 + (143 * (first - 1)))), PubF.ATop(90), PubF.AWidth(134), PubF.AHeight(70));
		}
		this.ButStart = new UnityEngine.Rect(PubF.ALeft(735), PubF.ATop(3), PubF.AWidth(123), PubF.AHeight(73));
		this.ButClear = new UnityEngine.Rect(PubF.ALeft(601), PubF.ATop(3), PubF.AWidth(123), PubF.AHeight(73));
		this.ButWinQ = new UnityEngine.Rect(PubF.ALeft(410), PubF.ATop(3), PubF.AWidth(166), PubF.AHeight(73));
		this.ButMenu = new UnityEngine.Rect(PubF.ALeft(879), PubF.ATop(30), PubF.AWidth(74), PubF.AHeight(157));
		this.ButRecord = new UnityEngine.Rect(PubF.ALeft(879), PubF.ATop(211), PubF.AWidth(74), PubF.AHeight(157));
		this.ButRecordClose = new UnityEngine.Rect(PubF.ALeft(805), PubF.ATop(39), PubF.AWidth(68), PubF.AHeight(64));
		this.ButMenuClose = new UnityEngine.Rect(PubF.ALeft(650), PubF.ATop(82), PubF.AWidth(68), PubF.AHeight(64));
		this.ButMenuLangLeft = new UnityEngine.Rect(PubF.ALeft(277), PubF.ATop(189), PubF.AWidth(105), PubF.AHeight(86));
		this.ButMenuLangRight = new UnityEngine.Rect(PubF.ALeft(578), PubF.ATop(189), PubF.AWidth(105), PubF.AHeight(86));
		this.ButMenuSpeak = new UnityEngine.Rect(PubF.ALeft(278), PubF.ATop(343), PubF.AWidth(185), PubF.AHeight(86));
		this.ButMenuSound = new UnityEngine.Rect(PubF.ALeft(495), PubF.ATop(343), PubF.AWidth(185), PubF.AHeight(86));
		this.ButMenuSpAPBar = new UnityEngine.Rect(PubF.ALeft(400), PubF.ATop(97), PubF.AWidth(284), PubF.AHeight(438));
	}

	/// <summary>
	/// This runs every GUI event, several times a frame. RunV.gTimeElapsed is the last frame time
	/// in milliseconds on the repaint event and 0 on the others, so the countdowns below advance
	/// once a frame.
	/// </summary>
	public virtual void OnGUI()
	{
		RunV.gTimeElapsed = UnityEngine.Event.current.type == UnityEngine.EventType.Repaint ? UnityEngine.Time.deltaTime * 1000 : 0;
		if (MenuF.gShowTopAdv)
		{
			MenuF.gShowTopInterval = MenuF.gShowTopInterval - RunV.gTimeElapsed;
			if (MenuF.gShowTopInterval <= 0)
			{
				MenuF.gShowTopAdv = false;
				this.StartAdmobAdv();
			}
		}
		// Free top-up: while credits plus placed bets stay under 100, one credit is added every
		// 4000 ms. With 90 credits and 5 on bets the sum is 95, so a credit arrives after 4 s and
		// another after each further 4 s until the sum reaches 100.
		if (BetF.gBetTotalWin + BetF.gBetTotalQ + RunV.gCredits < 100)
		{
			this.lAddCreditsInterval = this.lAddCreditsInterval + RunV.gTimeElapsed;
			if (this.lAddCreditsInterval >= 4000)
			{
				this.lAddCreditsInterval = 0;
				RunV.gCredits = checked(RunV.gCredits + 1L);
			}
		}
		// Unity's implicit object test skips a skin that was never assigned.
		if (this.MenuSkin)
			UnityEngine.GUI.skin = this.MenuSkin;
		if (MenuF.gMenuScreen == 0)
		{
			MenuF.lDefaultColor = UnityEngine.Color.white;
			MenuF.lYellowColor = UnityEngine.Color.yellow;
		}
		else
		{
			MenuF.lDefaultColor = UnityEngine.Color.gray;
			MenuF.lYellowColor = UnityEngine.Color.gray;
		}
		UnityEngine.GUI.color = MenuF.lDefaultColor;
		// Drawing order sets the layering: background, bars, grids and labels first, then the
		// overlays, then button highlights on top.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, RunV.gRunScreenWidth, RunV.gRunScreenHeight), MenuF.TexBG, UnityEngine.ScaleMode.StretchToFill, false, 0);
		this.DrawSPAPInfo();
		if (MenuF.gWinQScreen == 2)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(0), PubF.ATop(84), PubF.AWidth(877), PubF.AHeight(480)), MenuF.TexBGQ, UnityEngine.ScaleMode.StretchToFill, false, 0);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(410), PubF.ATop(5), PubF.AWidth(166), PubF.AHeight(73)), MenuF.TexButtonQ, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		// While any bet is placed, the Start button cycles through frames 1 to 6, advancing once
		// more than 150 ms has built up. With no bets it holds frame 2.
		if (BetF.gBetTotalWin + BetF.gBetTotalQ > 0)
		{
			this.lButtonStartInterval = this.lButtonStartInterval + RunV.gTimeElapsed;
			if (this.lButtonStartInterval > 150)
			{
				this.lButtonStartInterval = 0;
				this.lButtonStartNo = checked(this.lButtonStartNo + 1);
				if (this.lButtonStartNo > 6)
					this.lButtonStartNo = 1;
			}
		}
		else
			this.lButtonStartNo = 2;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(735), PubF.ATop(4), PubF.AWidth(125), PubF.AHeight(76)), MenuF.Texbutton_START[this.lButtonStartNo], UnityEngine.ScaleMode.StretchToFill, true, 0);
		this.DrawRaceInfo();
		this.DisplayRaceInfo();
		if (MenuF.gWinQScreen == 1)
		{
			this.DrawHorseJockeyInfo();
			this.DisplayHorseJockeyInfo();
		}
		this.DisplayBetInfo();
		MenuF.DisplayCredits(false);
		// Polled on every call until PurchaseFinished sees a final status.
		if (this.lPurchaseProcess)
			this.PurchaseFinished();
		// Input is handled only after the hold time has run out; a press during the hold does
		// nothing.
		if (this.lPressHold > 0)
			this.lPressHold = this.lPressHold - RunV.gTimeElapsed;
		else
			this.CheckInputButton();
		if (MenuF.gMenuScreen == 1)
			this.DrawMenu();
		else if (MenuF.gMenuScreen == 2)
		{
			this.DrawRecord();
			this.DisplayRecord();
		}
		else if (MenuF.gMenuScreen == 3)
			this.DrawShop();
		else if (MenuF.gMenuScreen == 4)
		{
			// The loading texture is drawn in white so it stays bright while the board behind it
			// is gray.
			UnityEngine.GUI.color = UnityEngine.Color.white;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(224), PubF.ATop(288), PubF.AWidth(512), PubF.AHeight(64)), MenuF.TexLoading, UnityEngine.ScaleMode.StretchToFill, true, 0);
			UnityEngine.GUI.color = MenuF.lDefaultColor;
			// The Start button sets this countdown to 1000 ms. When it ends, credits are saved and
			// the race level loads.
			if (this.lLoadingInterval > 0)
				this.lLoadingInterval = this.lLoadingInterval - RunV.gTimeElapsed;
			else
			{
				MenuF.SaveCredits();
				UnityEngine.Application.LoadLevel("PlayGround_HK_SaiTin");
			}
		}
		this.DrawButtonShine();
		MenuF.DisplaySystemInfo();
	}

	/// <summary>
	/// On the Win grid with bars enabled, draws for each horse a box with two bars and up to four
	/// tip icons, then the last-five results. Rows are 76 units apart, and both bars are capped at
	/// 148 units.
	/// </summary>
	public virtual void DrawSPAPInfo()
	{
		int horse;
		int tip;
		int speedWidth;
		int powerWidth;
		if (MenuF.gWinQScreen == 1 && MenuF.gMenuSPAPBar == 1)
		{
			horse = 1;
			for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
			{
				// Speed maps linearly: 2.5 above 982 gives 2.5/5*148 = 74 units, and 5 or more
				// above gives the full 148. Power uses a span of 56 above 310 the same way, so 338
				// gives 74. The cast truncates toward zero.
				speedWidth = checked((int)((RunV.gRacTempSpeed[horse] - 982f) / 5 * 148));
				if (speedWidth > 148)
					speedWidth = 148;
				powerWidth = checked((int)((RunV.gRacTempPower[horse] - 310f) / 56 * 148));
				if (powerWidth > 148)
					powerWidth = 148;
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(399), PubF.ATop(checked(97 + ((horse - 1) * 76))), PubF.AWidth(283), PubF.AHeight(59)), MenuF.TexMenu_SP_AP_box, UnityEngine.ScaleMode.StretchToFill, true, 0);
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(428), PubF.ATop(checked(111 + ((horse - 1) * 76))), PubF.AWidth(speedWidth), PubF.AHeight(10)), MenuF.TexMenu_AP_bar, UnityEngine.ScaleMode.StretchToFill, true, 0);
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(428), PubF.ATop(checked(132 + ((horse - 1) * 76))), PubF.AWidth(powerWidth), PubF.AHeight(10)), MenuF.TexMenu_SP_bar, UnityEngine.ScaleMode.StretchToFill, true, 0);
				// Each of the four tip slots shows icon n when its value is n, for n from 1 to 4.
				// A value of 0, or one outside that range, draws nothing in that slot.
				tip = 1;
				for (; tip <= 4; tip = checked(tip + 1))
				{
					if (RunV.gRacHORTip1[horse] == tip && RunV.gRacHORTip1[horse] > 0)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(583), PubF.ATop(checked(129 + ((horse - 1) * 76))), PubF.AWidth(23), PubF.AHeight(23)), MenuF.TexMenu_tip[tip], UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
					if (RunV.gRacHORTip2[horse] == tip && RunV.gRacHORTip2[horse] > 0)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(607), PubF.ATop(checked(129 + ((horse - 1) * 76))), PubF.AWidth(23), PubF.AHeight(23)), MenuF.TexMenu_tip[tip], UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
					if (RunV.gRacHORTip3[horse] == tip && RunV.gRacHORTip3[horse] > 0)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(631), PubF.ATop(checked(129 + ((horse - 1) * 76))), PubF.AWidth(23), PubF.AHeight(23)), MenuF.TexMenu_tip[tip], UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
					if (RunV.gRacHORTip4[horse] == tip && RunV.gRacHORTip4[horse] > 0)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(655), PubF.ATop(checked(129 + ((horse - 1) * 76))), PubF.AWidth(23), PubF.AHeight(23)), MenuF.TexMenu_tip[tip], UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
				}
			}
			this.DisplayLast5Race();
		}
	}

	/// <summary>
	/// Draws the class, track, weather and ground textures chosen by LoadTexture. The weather icon
	/// overlaps the top-left corner of the track texture.
	/// </summary>
	public virtual void DrawRaceInfo()
	{
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(8), PubF.ATop(10), PubF.AWidth(122), PubF.AHeight(68)), MenuF.TexClass, UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(136), PubF.ATop(10), PubF.AWidth(175), PubF.AHeight(65)), MenuF.TexLand, UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(136), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(50)), MenuF.TexWeather, UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(311), PubF.ATop(39), PubF.AWidth(87), PubF.AHeight(32)), MenuF.TexGround, UnityEngine.ScaleMode.StretchToFill, true, 0);
	}

	/// <summary>
	/// For each horse, draws the running-method icon only when bars are off, since they share a
	/// column. The condition arrow is picked by using the horse's condition value as the TexArrow
	/// index.
	/// </summary>
	public virtual void DrawHorseJockeyInfo()
	{
		int horse;
		horse = 1;
		for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
		{
			if (MenuF.gMenuSPAPBar == 0)
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(587), PubF.ATop(checked(97 + (76 * (horse - 1)))), PubF.AWidth(96), PubF.AHeight(59)), MenuF.TexHorseRM[horse], UnityEngine.ScaleMode.StretchToFill, true, 0);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(684), PubF.ATop(checked(101 + (76 * (horse - 1)))), PubF.AWidth(52), PubF.AHeight(52)), MenuF.TexArrow[RunV.gRacHORCondition[horse]], UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
	}

	/// <summary>
	/// Draws the settings panel in full white, the current language label, and off-state overlays
	/// for the speaker and sound. It then restores lDefaultColor so later drawing dims again.
	/// </summary>
	public virtual void DrawMenu()
	{
		UnityEngine.GUI.color = UnityEngine.Color.white;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(224), PubF.ATop(64), PubF.AWidth(512), PubF.AHeight(512)), MenuF.TexMenu_Scr, UnityEngine.ScaleMode.StretchToFill, true, 0);
		if (RunV.gLang == 1)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(413), PubF.ATop(208), PubF.AWidth(128), PubF.AHeight(64)), MenuF.TexMenu_ENG, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else
		{
			if (RunV.gLang == 2)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(413), PubF.ATop(208), PubF.AWidth(128), PubF.AHeight(64)), MenuF.TexMenu_CHI, UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
			else
			{
				if (RunV.gLang == 3)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(413), PubF.ATop(208), PubF.AWidth(128), PubF.AHeight(64)), MenuF.TexMenu_JPN, UnityEngine.ScaleMode.StretchToFill, true, 0);
				}
			}
		}
		if (SoundF.gStopSpeaker == 1)
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(286), PubF.ATop(351), PubF.AWidth(171), PubF.AHeight(86)), MenuF.TexMenu_sound_off, UnityEngine.ScaleMode.StretchToFill, true, 0);
		if (SoundF.gStopSound == 1)
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(505), PubF.ATop(351), PubF.AWidth(171), PubF.AHeight(86)), MenuF.TexMenu_music_off, UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Draws the record panel and the level badge at virtual 18,42 with size 50, plus the level
	/// text. DisplayRecord prints the figures afterwards in OnGUI.
	/// </summary>
	public virtual void DrawRecord()
	{
		UnityEngine.GUI.color = UnityEngine.Color.white;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(10), PubF.ATop(40), PubF.AWidth(856), PubF.AHeight(512)), MenuF.Texrecord, UnityEngine.ScaleMode.StretchToFill, true, 0);
		MenuF.Draw_Level(MenuF.gRecordLevel, 18, 42, 50, 50);
		MenuF.Display_LevelPer();
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Draws the shop panel, the selected row bar, current credits and the network error overlay.
	/// </summary>
	public virtual void DrawShop()
	{
		UnityEngine.GUI.color = UnityEngine.Color.white;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(224), PubF.ATop(64), PubF.AWidth(512), PubF.AHeight(512)), MenuF.Texshop, UnityEngine.ScaleMode.StretchToFill, true, 0);
		int selected = MenuF.gShopSelect;
		if (selected == 1)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(261), PubF.ATop(153), PubF.AWidth(441), PubF.AHeight(62)), MenuF.TexSelect_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		else
		{
			if (selected == 2)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(261), PubF.ATop(219), PubF.AWidth(441), PubF.AHeight(62)), MenuF.TexSelect_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
			else
			{
				if (selected == 3)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(261), PubF.ATop(285), PubF.AWidth(441), PubF.AHeight(62)), MenuF.TexSelect_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
				}
				else
				{
					if (selected == 4)
					{
						UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(261), PubF.ATop(351), PubF.AWidth(441), PubF.AHeight(62)), MenuF.TexSelect_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
					}
					else
					{
						if (selected == 5)
						{
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(261), PubF.ATop(417), PubF.AWidth(441), PubF.AHeight(62)), MenuF.TexSelect_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
						}
					}
				}
			}
		}
		// GUI.matrix is scaled only for the credits label and reset to identity straight after,
		// because the later draws use unscaled rects.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		UnityEngine.GUI.color = UnityEngine.Color.yellow;
		UnityEngine.GUI.Label(new UnityEngine.Rect(235, 74, 100, 50), RunV.gCredits.ToString());
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = UnityEngine.Color.white;
		if (this.lNetworkError)
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(352), PubF.ATop(256), PubF.AWidth(256), PubF.AHeight(128)), MenuF.Texnetwork, UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Draws highlights for buttons whose countdowns are still positive and lowers each countdown
	/// by the elapsed time. A 300 ms highlight therefore lasts about 300 ms of repaints.
	/// </summary>
	public virtual void DrawButtonShine()
	{
		int horse;
		if (this.lBetWinInterval > 0)
		{
			this.lBetWinInterval = this.lBetWinInterval - RunV.gTimeElapsed;
			// Highlights are larger than their buttons and sit 8 to 11 units left of and 9 units
			// above them, so they frame the button. Horse 2's Win button at top 169 gets its
			// highlight at top 160.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(726), PubF.ATop(checked(84 + (76 * (this.lBetWinHorseNo - 1)))), PubF.AWidth(140), PubF.AHeight(90)), MenuF.TexButtonLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lStartInterval > 0)
		{
			this.lStartInterval = this.lStartInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(735), PubF.ATop(3), PubF.AWidth(125), PubF.AHeight(76)), MenuF.TexButtonStartLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lBetQInterval > 0)
		{
			this.lBetQInterval = this.lBetQInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(checked(10 + (143 * (this.lBetQHorseNo2 - 1)))), PubF.ATop(checked(159 + (80 * (this.lBetQHorseNo1 - 1)))), PubF.AWidth(140), PubF.AHeight(90)), MenuF.TexButtonLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lFullQNoInterval[0] > 0)
		{
			this.lFullQNoInterval[0] = this.lFullQNoInterval[0] - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(checked(143 * (this.lButtonFullQNo - 1))), PubF.ATop(82), PubF.AWidth(150), PubF.AHeight(86)), MenuF.Texbutton_light_big, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		// Each partner is lit in the upper-triangle cell its bet went to: the row is the lower
		// horse and the column the higher. Pressing 2 lights partner 5 at column 5, row 2 (left
		// 582, top 239) and partner 1 at column 2, row 1.
		horse = 1;
		for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
		{
			if (this.lFullQNoInterval[horse] > 0)
			{
				this.lFullQNoInterval[horse] = this.lFullQNoInterval[horse] - RunV.gTimeElapsed;
				if (this.lButtonFullQNo < horse)
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(checked(10 + (143 * (horse - 1)))), PubF.ATop(checked(159 + (80 * (this.lButtonFullQNo - 1)))), PubF.AWidth(140), PubF.AHeight(90)), MenuF.TexButtonLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
				else if (this.lButtonFullQNo > horse)
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(checked(10 + (143 * (this.lButtonFullQNo - 1)))), PubF.ATop(checked(159 + (80 * (horse - 1)))), PubF.AWidth(140), PubF.AHeight(90)), MenuF.TexButtonLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
		}
		if (this.lClearInterval > 0)
		{
			this.lClearInterval = this.lClearInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(601), PubF.ATop(3), PubF.AWidth(125), PubF.AHeight(76)), MenuF.TexButtonClearlight, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lShopOKInterval > 0)
		{
			this.lShopOKInterval = this.lShopOKInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(548), PubF.ATop(494), PubF.AWidth(163), PubF.AHeight(55)), MenuF.TexOK_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lMenuLeftInterval > 0)
		{
			this.lMenuLeftInterval = this.lMenuLeftInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(285), PubF.ATop(197), PubF.AWidth(88), PubF.AHeight(86)), MenuF.TexMenu_L_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		if (this.lMenuRightInterval > 0)
		{
			this.lMenuRightInterval = this.lMenuRightInterval - RunV.gTimeElapsed;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(586), PubF.ATop(197), PubF.AWidth(88), PubF.AHeight(86)), MenuF.TexMenu_R_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
		}
		// Highlight tops 30, 211 and 392 match the three side buttons stacked 181 units apart.
		if (this.lOtherInterval > 0)
		{
			this.lOtherInterval = this.lOtherInterval - RunV.gTimeElapsed;
			if (this.lOtherNo == 1)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(879), PubF.ATop(30), PubF.AWidth(76), PubF.AHeight(157)), MenuF.TexButtonOtherLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
			}
			else
			{
				if (this.lOtherNo == 2)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(879), PubF.ATop(211), PubF.AWidth(76), PubF.AHeight(157)), MenuF.TexButtonOtherLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
				}
				else if (this.lOtherNo == 3)
				{
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(879), PubF.ATop(392), PubF.AWidth(76), PubF.AHeight(157)), MenuF.TexButtonOtherLight, UnityEngine.ScaleMode.StretchToFill, true, 0);
				}
			}
		}
	}

	/// <summary>
	/// Splits a level into a badge background and a number from 1 to 20. Levels 0 to 19 use
	/// background 0 with number level+1, and each later band of 20 uses the next background with
	/// numbers 1 to 20. Level 45 gives background 2 and number 6; anything above 179 shows
	/// background 8 with number 20.
	/// </summary>
	public static void Draw_Level(int lLevel, int lLeft, int lTop, int lWidth, int lHeight)
	{
		int levelIndex;
		int levelNo;
		UnityEngine.GUI.color = UnityEngine.Color.white;
		if (lLevel <= 19)
		{
			levelIndex = 0;
			levelNo = checked(lLevel + 1);
		}
		else if (lLevel <= 39)
		{
			levelIndex = 1;
			levelNo = checked(lLevel - 19);
		}
		else if (lLevel <= 59)
		{
			levelIndex = 2;
			levelNo = checked(lLevel - 39);
		}
		else if (lLevel <= 79)
		{
			levelIndex = 3;
			levelNo = checked(lLevel - 59);
		}
		else if (lLevel <= 99)
		{
			levelIndex = 4;
			levelNo = checked(lLevel - 79);
		}
		else if (lLevel <= 119)
		{
			levelIndex = 5;
			levelNo = checked(lLevel - 99);
		}
		else if (lLevel <= 139)
		{
			levelIndex = 6;
			levelNo = checked(lLevel - 119);
		}
		else if (lLevel <= 159)
		{
			levelIndex = 7;
			levelNo = checked(lLevel - 139);
		}
		else if (lLevel <= 179)
		{
			levelIndex = 8;
			levelNo = checked(lLevel - 159);
		}
		else
		{
			levelIndex = 8;
			levelNo = 20;
		}
		// Both textures share one rect, so the number is drawn over the background.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(lWidth), PubF.ATop(lHeight)), MenuF.Texlevel[levelIndex], UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(lWidth), PubF.ATop(lHeight)), MenuF.Texlevel_BNo[levelNo], UnityEngine.ScaleMode.StretchToFill, true, 0);
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Prints the level and percent in a scaled GUI space, so the rects are in scaled units. The
	/// matrix is reset afterwards so later drawing is unaffected.
	/// </summary>
	public static void Display_LevelPer()
	{
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(0.7f), PubF.ATop(0.9f), 1));
		UnityEngine.GUI.color = UnityEngine.Color.blue;
		UnityEngine.GUI.Label(new UnityEngine.Rect(78, 20, 110, 90), "Lv" + MenuF.gRecordLevel.ToString());
		UnityEngine.GUI.color = UnityEngine.Color.red;
		UnityEngine.GUI.Label(new UnityEngine.Rect(78, 44, 110, 90), MenuF.gRecordLevelPer.ToString() + "%");
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Prints the distance and a going label in the current language. Turf (land 1) has a label for
	/// each weather from 1 to 6. Land 3 folds weather 2 and 3 into Good and 4 to 6 into Soft, so
	/// weather 6 shows "Heavy" on turf but "Soft" on land 3. A language outside 1 to 3 prints no
	/// going label.
	/// </summary>
	public virtual void DisplayRaceInfo()
	{
		UnityEngine.GUI.color = MenuF.lDefaultColor;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1), PubF.ATop(1.1f), 1));
		UnityEngine.GUI.Label(new UnityEngine.Rect(302, 9, 100, 30), RunV.gRacDistance.ToString() + "m");
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(0.9f), PubF.ATop(1), 1));
		if (RunV.gRacLand == 1)
		{
			if (RunV.gRacWeather == 1)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Firm");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "快地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "良");
			}
			else if (RunV.gRacWeather == 2)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "G/F");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "好至快地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "良");
			}
			else if (RunV.gRacWeather == 3)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Good");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "好地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "良");
			}
			else if (RunV.gRacWeather == 4)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "G/Y");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "好至黏地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "稍重");
			}
			else if (RunV.gRacWeather == 5)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Soft");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "軟地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "重");
			}
			else if (RunV.gRacWeather == 6)
			{
				if (RunV.gLang == 1)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Heavy");
				else if (RunV.gLang == 2)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "大爛地");
				else if (RunV.gLang == 3)
					UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "不良");
			}
		}
		else
		{
			if (RunV.gRacLand == 3)
			{
				if (RunV.gRacWeather == 1)
				{
					if (RunV.gLang == 1)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Firm");
					else if (RunV.gLang == 2)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "快地");
					else if (RunV.gLang == 3)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "良");
				}
				else if (RunV.gRacWeather == 2 || RunV.gRacWeather == 3)
				{
					if (RunV.gLang == 1)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Good");
					else if (RunV.gLang == 2)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "好地");
					else if (RunV.gLang == 3)
						UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "良");
				}
				else
				{
					switch (RunV.gRacWeather)
					{
						case 4:
						case 5:
						case 6:
						{
							if (RunV.gLang == 1)
								UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "Soft");
							else if (RunV.gLang == 2)
								UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "軟地");
							else if (RunV.gLang == 3)
								UnityEngine.GUI.Label(new UnityEngine.Rect(345, 39, 100, 30), "稍重");
							break;
						}
					}
				}
			}
		}
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// For each horse, reads five characters of its result string with PubF.Mid at positions 1 to 5
	/// and prints each one: red when it is "1", white otherwise. Rows are 59 scaled units apart.
	/// </summary>
	public virtual void DisplayLast5Race()
	{
		int horse;
		int race;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		horse = 1;
		for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
		{
			race = 1;
			for (; race <= 5; race = checked(race + 1))
			{
				if (PubF.Mid(RunV.gRacHORResultList[horse], race, 1) == "1")
					UnityEngine.GUI.color = UnityEngine.Color.red;
				else
					UnityEngine.GUI.color = UnityEngine.Color.white;
				UnityEngine.GUI.Label(checked(new UnityEngine.Rect(443 + ((race - 1) * 15), 59 + ((horse - 1) * 59), 100, 50)), PubF.Mid(RunV.gRacHORResultList[horse], race, 1));
			}
		}
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Prints the race count and totals, then the top-20 table in two columns: ranks 1 to 10 on the
	/// left, 11 to 20 on the right. Empty slots (type 0) are skipped and their row is left blank.
	/// </summary>
	public virtual void DisplayRecord()
	{
		int row;
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		UnityEngine.GUI.color = UnityEngine.Color.yellow;
		UnityEngine.GUI.Label(new UnityEngine.Rect(125, 28, 200, 50), MenuF.gRecordNoofRace.ToString());
		UnityEngine.GUI.Label(new UnityEngine.Rect(302, 28, 200, 50), "$" + MenuF.gRecordTotalWin.ToString());
		UnityEngine.GUI.Label(new UnityEngine.Rect(500, 28, 200, 50), "$" + MenuF.gRecordTotalLost.ToString());
		row = 1;
		// Row y is -9+34*(row-1) in scaled units, so rank 3 is at 59. The right column uses
		// row-11, so rank 13 is also at 59.
		for (; row <= 10; row = checked(row + 1))
		{
			if (MenuF.gRecordTopType[row] > 0)
			{
				UnityEngine.GUI.color = UnityEngine.Color.white;
				if (MenuF.gRecordTopType[row] == 1)
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(45, checked(-9 + (34 * (row - 1))), 100, 200), "W");
				}
				else
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(45, checked(-9 + (34 * (row - 1))), 100, 200), "Q");
				}
				UnityEngine.GUI.Label(new UnityEngine.Rect(112, checked(-9 + (34 * (row - 1))), 100, 200), MenuF.gRecordTopPay[row].ToString());
				UnityEngine.GUI.Label(new UnityEngine.Rect(140, checked(-9 + (34 * (row - 1))), 100, 200), "X");
				UnityEngine.GUI.color = UnityEngine.Color.yellow;
				UnityEngine.GUI.Label(new UnityEngine.Rect(161, checked(-9 + (34 * (row - 1))), 100, 200), MenuF.gRecordTopBet[row].ToString());
				UnityEngine.GUI.Label(new UnityEngine.Rect(245, checked(-9 + (34 * (row - 1))), 100, 200), "$" + MenuF.gRecordTopWin[row].ToString());
			}
		}
		row = 11;
		for (; row <= 20; row = checked(row + 1))
		{
			if (MenuF.gRecordTopType[row] > 0)
			{
				UnityEngine.GUI.color = UnityEngine.Color.white;
				if (MenuF.gRecordTopType[row] == 1)
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(398, checked(-9 + (34 * (row - 11))), 100, 200), "W");
				}
				else
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(398, checked(-9 + (34 * (row - 11))), 100, 200), "Q");
				}
				UnityEngine.GUI.Label(new UnityEngine.Rect(465, checked(-9 + (34 * (row - 11))), 100, 200), MenuF.gRecordTopPay[row].ToString());
				UnityEngine.GUI.Label(new UnityEngine.Rect(493, checked(-9 + (34 * (row - 11))), 100, 200), "X");
				UnityEngine.GUI.color = UnityEngine.Color.yellow;
				UnityEngine.GUI.Label(new UnityEngine.Rect(514, checked(-9 + (34 * (row - 11))), 100, 200), MenuF.gRecordTopBet[row].ToString());
				UnityEngine.GUI.Label(new UnityEngine.Rect(598, checked(-9 + (34 * (row - 11))), 100, 200), "$" + MenuF.gRecordTopWin[row].ToString());
			}
		}
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Prints horse names in the current language, each language with its own scale and spacing.
	/// When bars are hidden it also prints the matching gRacUser name list in the running-method
	/// column. A language outside 1 to 3 draws no names, and the matrix is reset at the end.
	/// </summary>
	public virtual void DisplayHorseJockeyInfo()
	{
		int horse;
		if (RunV.gLang == 1)
		{
			UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.5f), 1));
			horse = 1;
			for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(53, checked(-15 + (51 * (horse - 1))), 270, 200), RunV.gRacHOREngName[horse]);
			}
		}
		else
		{
			if (RunV.gLang == 2)
			{
				UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.6f), PubF.ATop(1.6f), 1));
				horse = 1;
				for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(40, checked(-20 + (47 * (horse - 1))), 200, 200), RunV.gRacHORChiName[horse]);
				}
			}
			else
			{
				if (RunV.gLang == 3)
				{
					UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(0.9f), PubF.ATop(1.5f), 1));
					horse = 1;
					for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(80, checked(-16 + (51 * (horse - 1))), 350, 200), RunV.gRacHORJPName[horse]);
					}
				}
			}
		}
		if (MenuF.gMenuSPAPBar == 0)
		{
			if (RunV.gLang == 1)
			{
				UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(0.8f), PubF.ATop(1.2f), 1));
				horse = 1;
				for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(405, checked(8 + (63 * (horse - 1))), 405, 200), RunV.gRacUserEngName[horse]);
				}
			}
			else
			{
				if (RunV.gLang == 2)
				{
					UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.4f), PubF.ATop(1.5f), 1));
					horse = 1;
					for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(150, checked(-16 + (51 * (horse - 1))), 400, 200), RunV.gRacUserChiName[horse]);
					}
				}
				else
				{
					if (RunV.gLang == 3)
					{
						UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(0.8f), PubF.ATop(1.4f), 1));
						horse = 1;
						for (; horse <= RunV.gNoofRacingHorse; horse = checked(horse + 1))
						{
							UnityEngine.GUI.Label(new UnityEngine.Rect(360, checked(-8 + (54 * (horse - 1))), 500, 200), RunV.gRacUserJPName[horse]);
						}
					}
				}
			}
		}
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
	}

	public virtual void DisplayBetInfo()
	{
		int first;
		int second;
		// The favourite's odds blink by toggling lHotBlinkOn every 600 ms. They are hidden during
		// the off half of each cycle.
		this.lHotBlinkInterval = this.lHotBlinkInterval - RunV.gTimeElapsed;
		if (this.lHotBlinkInterval <= 0)
		{
			if (this.lHotBlinkOn)
				this.lHotBlinkOn = false;
			else
				this.lHotBlinkOn = true;
			this.lHotBlinkInterval = 600;
		}
		// All labels below use the same scaled space; it is reset to identity at the end.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		// Win grid: a horse's bet amount shows, in yellow, only when it is above 0. Its odds show
		// unless it is BetF.gBetWinHot during the off half of the blink.
		if (MenuF.gWinQScreen == 1)
		{
			first = 1;
			for (; first <= RunV.gNoofRacingHorse; first = checked(first + 1))
			{
				if (BetF.gBetWinBet[first] > 0)
				{
					UnityEngine.GUI.color = MenuF.lYellowColor;
					UnityEngine.GUI.Label(new UnityEngine.Rect(590, checked(74 + (58 * (first - 1))), 100, 30), BetF.gBetWinBet[first].ToString());
				}
				UnityEngine.GUI.color = MenuF.lDefaultColor;
				if (!(first == BetF.gBetWinHot && !this.lHotBlinkOn))
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(620, checked(99 + (58 * (first - 1))), 100, 30), BetF.gBetWinPay[first].ToString());
				}
			}
		}
		else
		{
			// Q grid: only pairs with first below second are printed, and odds of 30 or more are
			// yellow. The favourite pair follows the same blink rule; its bet amount is drawn
			// before the continue skips its odds.
			first = 1;
			for (; first <= checked(RunV.gNoofRacingHorse - 1); first = checked(first + 1))
			{
				second = checked(first + 1);
				for (; second <= RunV.gNoofRacingHorse; second = checked(second + 1))
				{
					if (BetF.gBetQBet[first, second] > 0)
					{
						UnityEngine.GUI.color = MenuF.lYellowColor;
						UnityEngine.GUI.Label(checked(new UnityEngine.Rect(40 + (120 * (second - 1)), 128 + (61 * (first - 1)), 100, 30)), BetF.gBetQBet[first, second].ToString());
					}
					if (BetF.gBetQPay[first, second] >= 30)
						UnityEngine.GUI.color = MenuF.lYellowColor;
					else
						UnityEngine.GUI.color = MenuF.lDefaultColor;
					if (first == BetF.gBetQ1Hot && second == BetF.gBetQ2Hot && !this.lHotBlinkOn)
					{
						continue;
					}
					UnityEngine.GUI.Label(checked(new UnityEngine.Rect(22 + (120 * (second - 1)), 155 + (61 * (first - 1)), 100, 30)), BetF.gBetQPay[first, second].ToString());
				}
			}
		}
		// The total staked appears only when at least one bet is placed.
		if (BetF.gBetTotalWin + BetF.gBetTotalQ > 0)
		{
			UnityEngine.GUI.color = MenuF.lYellowColor;
			UnityEngine.GUI.Label(new UnityEngine.Rect(497, 450, 100, 30), (BetF.gBetTotalWin + BetF.gBetTotalQ).ToString());
		}
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Prints credits in the shared scaled space. Callers passing true get bright yellow in any
	/// state; otherwise the colour follows lYellowColor and turns gray under an overlay.
	/// </summary>
	public static void DisplayCredits(bool lResultScreen)
	{
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		if (lResultScreen)
			UnityEngine.GUI.color = UnityEngine.Color.yellow;
		else
			UnityEngine.GUI.color = MenuF.lYellowColor;
		UnityEngine.GUI.Label(new UnityEngine.Rect(620, 445, 100, 50), RunV.gCredits.ToString());
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.Scale(new UnityEngine.Vector3(1, 1, 1));
		UnityEngine.GUI.color = MenuF.lDefaultColor;
	}

	/// <summary>
	/// Hit-tests the pointer against the buttons of the current overlay. The first button hit sets
	/// isPress, and the later tests check it before acting. PubF.isButton gets a distinct name per
	/// button, such as "BetQ2_4", together with the elapsed time.
	/// </summary>
	public virtual void CheckInputButton()
	{
		int first;
		int second;
		int result = 0;
		bool anyBet;
		UnityEngine.Event currentEvent = UnityEngine.Event.current;
		this.lPressPos.x = -100;
		this.lPressPos.y = -100;
		// Only a held press gives a real position. On release, PubF's last-button state is cleared
		// so the next press starts fresh.
		if (UnityEngine.Input.GetMouseButton(0))
		{
			this.lPressPos.x = currentEvent.mousePosition.x;
			this.lPressPos.y = currentEvent.mousePosition.y;
		}
		else
		{
			PubF.gButLastStr = string.Empty;
			PubF.gButInterval = 0;
		}
		this.isPress = false;
		if (MenuF.gMenuScreen == 0)
		{
			// WinQ switches between the two grids and rebuilds the banner.
			if (!this.isPress && PubF.isButton(this.ButWinQ, this.lPressPos.x, this.lPressPos.y, "WinQ", RunV.gTimeElapsed))
			{
				if (MenuF.gWinQScreen == 1)
					MenuF.gWinQScreen = 2;
				else
					MenuF.gWinQScreen = 1;
				this.StartAdmobAdv();
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && MenuF.gWinQScreen == 1)
			{
				first = 1;
				for (; first <= RunV.gNoofRacingHorse; first = checked(first + 1))
				{
					if (PubF.isButton(this.ButBetWin[first], this.lPressPos.x, this.lPressPos.y, "BetWin" + first.ToString(), RunV.gTimeElapsed))
					{
						// BetF.WinBet returns 0 when the bet is taken; only then is a credit
						// deducted and the button lit. Any other result plays the cancel sound and
						// leaves credits unchanged here.
						result = BetF.WinBet(first, 1);
						if (result == 0)
						{
							SoundF.SoundPlay(0, SoundF.AudBETCoin, 0.8f, false);
							MenuF.ReduceCredits(1L);
							this.lBetWinInterval = 300;
							this.lBetWinHorseNo = first;
						}
						else
							SoundF.SoundPlay(0, SoundF.AudBETCancel, 1, false);
						this.isPress = true;
						break;
					}
				}
			}
			if (!this.isPress && MenuF.gWinQScreen == 2)
			{
				first = 1;
				for (; first <= checked(RunV.gNoofRacingHorse - 1); first = checked(first + 1))
				{
					second = checked(first + 1);
					for (; second <= RunV.gNoofRacingHorse; second = checked(second + 1))
					{
						// A hit places a one-credit bet on the pair through BetF.QBet, using the
						// same rule as Win bets: 0 means the bet was taken.
						if (PubF.isButton(this.ButBetQ[first, second], this.lPressPos.x, this.lPressPos.y, "BetQ" + first.ToString() + "_" + second.ToString(), RunV.gTimeElapsed))
						{
							result = BetF.QBet(first, second, 1);
							if (result == 0)
							{
								SoundF.SoundPlay(0, SoundF.AudBETCoin, 0.8f, false);
								MenuF.ReduceCredits(1L);
								this.lBetQInterval = 300;
								this.lBetQHorseNo1 = first;
								this.lBetQHorseNo2 = second;
							}
							else
								SoundF.SoundPlay(0, SoundF.AudBETCancel, 1, false);
							this.isPress = true;
							break;
						}
					}
				}
			}
			if (!this.isPress && MenuF.gWinQScreen == 2)
			{
				first = 1;
				for (; first <= RunV.gNoofRacingHorse; first = checked(first + 1))
				{
					if (PubF.isButton(this.ButFullBetQ[first], this.lPressPos.x, this.lPressPos.y, "BetFullQ" + first.ToString(), RunV.gTimeElapsed))
					{
						// Full Q bets one credit on the pressed horse paired with every other
						// horse, always passing the lower number first to match the grid. Each
						// taken bet costs one credit and lights its cell, and the coin sound plays
						// if at least one was taken. Pressing 3 of 5 horses tries pairs 1-3, 2-3,
						// 3-4 and 3-5.
						anyBet = false;
						this.lButtonFullQNo = first;
						second = 1;
						for (; second <= RunV.gNoofRacingHorse; second = checked(second + 1))
						{
							this.lFullQNoInterval[second] = 0;
							if (first < second)
								result = BetF.QBet(first, second, 1);
							else if (first > second)
								result = BetF.QBet(second, first, 1);
							// When second equals first no bet is tried, and the first != second
							// check also ignores the result left over from the previous partner.
							if (first != second && result == 0)
							{
								MenuF.ReduceCredits(1L);
								this.lFullQNoInterval[second] = 300;
								this.lFullQNoInterval[0] = 300;
								anyBet = true;
							}
						}
						if (anyBet)
							SoundF.SoundPlay(0, SoundF.AudBETCoin, 0.8f, false);
						else
							SoundF.SoundPlay(0, SoundF.AudBETCancel, 1, false);
						this.isPress = true;
						break;
					}
				}
			}
			// Start opens the loading screen, and OnGUI loads the race level 1000 ms later.
			if (!this.isPress && PubF.isButton(this.ButStart, this.lPressPos.x, this.lPressPos.y, "Start", RunV.gTimeElapsed))
			{
				this.lStartInterval = 300;
				MenuF.gMenuScreen = 4;
				this.lLoadingInterval = 1000;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && PubF.isButton(this.ButClear, this.lPressPos.x, this.lPressPos.y, "Clear", RunV.gTimeElapsed))
			{
				// Placed bets are refunded to credits before BetF.ClearBet runs, because the
				// refund reads the bet totals.
				MenuF.AddCredits(checked((long)(BetF.gBetTotalWin + BetF.gBetTotalQ)));
				this.lClearInterval = 300;
				BetF.ClearBet();
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			// The bar toggle area covers the bar column and works only on the Win grid.
			if (!this.isPress && MenuF.gWinQScreen == 1 && PubF.isButton(this.ButMenuSpAPBar, this.lPressPos.x, this.lPressPos.y, "MenuSpAPBar", RunV.gTimeElapsed))
			{
				if (MenuF.gMenuSPAPBar == 1)
					MenuF.gMenuSPAPBar = 0;
				else
					MenuF.gMenuSPAPBar = 1;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && PubF.isButton(this.ButMenu, this.lPressPos.x, this.lPressPos.y, "Menu", RunV.gTimeElapsed))
			{
				this.lOtherInterval = 300;
				this.lOtherNo = 1;
				MenuF.gMenuScreen = 1;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && PubF.isButton(this.ButRecord, this.lPressPos.x, this.lPressPos.y, "Record", RunV.gTimeElapsed))
			{
				this.lOtherInterval = 300;
				this.lOtherNo = 2;
				// The record screen reads fresh values from prefs each time it opens.
				MenuF.getRecordFromPrefs();
				MenuF.getRecordTop20FromPrefs();
				MenuF.gMenuScreen = 2;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
		}
		else if (MenuF.gMenuScreen == 1)
		{
			if (!this.isPress && PubF.isButton(this.ButMenuClose, this.lPressPos.x, this.lPressPos.y, "MenuClose", RunV.gTimeElapsed))
			{
				MenuF.gMenuScreen = 0;
				MenuF.SaveMenuSetup();
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
				// Closing holds input for 1000 ms so the same press does not hit a board button
				// underneath.
				this.lPressHold = 1000;
			}
			// Language wraps within 1 to 3: left from 1 gives 3 and right from 3 gives 1. The
			// speaker is turned off for any language but 2 and on for 2.
			if (!this.isPress && PubF.isButton(this.ButMenuLangLeft, this.lPressPos.x, this.lPressPos.y, "MenuLangLeft", RunV.gTimeElapsed))
			{
				RunV.gLang = checked(RunV.gLang - 1);
				if (RunV.gLang < 1)
					RunV.gLang = 3;
				if (RunV.gLang != 2)
					SoundF.gStopSpeaker = 1;
				else
					SoundF.gStopSpeaker = 0;
				this.lMenuLeftInterval = 300;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && PubF.isButton(this.ButMenuLangRight, this.lPressPos.x, this.lPressPos.y, "MenuLangRight", RunV.gTimeElapsed))
			{
				RunV.gLang = checked(RunV.gLang + 1);
				if (RunV.gLang > 3)
					RunV.gLang = 1;
				if (RunV.gLang != 2)
					SoundF.gStopSpeaker = 1;
				else
					SoundF.gStopSpeaker = 0;
				this.lMenuRightInterval = 300;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			// The speaker toggle works only in language 2.
			if (!this.isPress && RunV.gLang == 2 && PubF.isButton(this.ButMenuSpeak, this.lPressPos.x, this.lPressPos.y, "MenuSpeak", RunV.gTimeElapsed))
			{
				if (SoundF.gStopSpeaker == 1)
					SoundF.gStopSpeaker = 0;
				else
					SoundF.gStopSpeaker = 1;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
			if (!this.isPress && PubF.isButton(this.ButMenuSound, this.lPressPos.x, this.lPressPos.y, "MenuSound", RunV.gTimeElapsed))
			{
				if (SoundF.gStopSound == 0)
					SoundF.gStopSound = 1;
				else
					SoundF.gStopSound = 0;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
			}
		}
		else if (MenuF.gMenuScreen == 2)
		{
			if (!this.isPress && PubF.isButton(this.ButRecordClose, this.lPressPos.x, this.lPressPos.y, "RecordClose", RunV.gTimeElapsed))
			{
				MenuF.gMenuScreen = 0;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				this.isPress = true;
				this.lPressHold = 1000;
			}
		}
	}

	/// <summary>
	/// Empty; it is called at the end of every OnGUI.
	/// </summary>
	public static void DisplaySystemInfo()
	{
	}

	/// <summary>
	/// Adds with no upper clamp; the checked addition throws on long overflow.
	/// </summary>
	public static void AddCredits(long lCredits)
	{
		RunV.gCredits = checked(RunV.gCredits + lCredits);
	}

	/// <summary>
	/// Deducts and clamps at 0, so taking 5 from 3 leaves 0.
	/// </summary>
	public static void ReduceCredits(long lCredits)
	{
		RunV.gCredits = checked(RunV.gCredits - lCredits);
		if (RunV.gCredits < 0L)
			RunV.gCredits = 0L;
	}

	/// <summary>
	/// Restores credits and checks them against the copy encoded by SaveCredits, using the key
	/// stored under "DDCR". Unless PubF.gDecodeData returns exactly the stored amount, credits
	/// become 0.
	/// </summary>
	public static void getCredits()
	{
		string encoded = null;
		long decoded;
		int key;
		key = UnityEngine.PlayerPrefs.GetInt("DDCR", 0);
		encoded = UnityEngine.PlayerPrefs.GetString("TimeLog", "0");
		RunV.gCredits = checked((long)UnityEngine.PlayerPrefs.GetFloat("Credits", 0));
		decoded = PubF.gDecodeData(encoded, key);
		if (RunV.gCredits != decoded)
			RunV.gCredits = 0L;
	}

	/// <summary>
	/// Stores credits as a float, plus a string from PubF.gEncodeData under a new random key from
	/// Floor(value*99)+1; a value of 0.5 gives key 50. The key is saved so getCredits can decode
	/// the copy.
	/// </summary>
	public static void SaveCredits()
	{
		string encoded = null;
		int key;
		key = checked((int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value * 99) + 1));
		encoded = PubF.gEncodeData(RunV.gCredits, key);
		UnityEngine.PlayerPrefs.SetFloat("Credits", (float)RunV.gCredits);
		UnityEngine.PlayerPrefs.SetString("TimeLog", encoded);
		UnityEngine.PlayerPrefs.SetInt("DDCR", key);
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// As well as saving, forces the speaker off for any language other than 2, the same rule the
	/// menu buttons apply.
	/// </summary>
	public static void SaveMenuSetup()
	{
		if (RunV.gLang != 2)
			SoundF.gStopSpeaker = 1;
		UnityEngine.PlayerPrefs.SetInt("Lang", RunV.gLang);
		UnityEngine.PlayerPrefs.SetInt("StopSound", SoundF.gStopSound);
		UnityEngine.PlayerPrefs.SetInt("StopSpeaker", SoundF.gStopSpeaker);
		UnityEngine.PlayerPrefs.Save();
	}

	public static void SaveRecordToPrefs()
	{
		string levelCode = null;
		string levelPerCode = null;
		int key;
		UnityEngine.PlayerPrefs.SetFloat("RecordNoofRace", (float)MenuF.gRecordNoofRace);
		UnityEngine.PlayerPrefs.SetFloat("RecordTotalWin", (float)MenuF.gRecordTotalWin);
		UnityEngine.PlayerPrefs.SetFloat("RecordTotalLost", (float)MenuF.gRecordTotalLost);
		// Level and floored percent are encoded with one shared key. getRecordFromPrefs checks both
		// against their plain copies.
		key = checked((int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value * 99) + 1));
		levelCode = PubF.gEncodeData(MenuF.gRecordLevel, key);
		levelPerCode = PubF.gEncodeData(checked((long)UnityEngine.Mathf.Floor(MenuF.gRecordLevelPer)), key);
		UnityEngine.PlayerPrefs.SetInt("RecordLevel", MenuF.gRecordLevel);
		UnityEngine.PlayerPrefs.SetFloat("RecordLevelPer", MenuF.gRecordLevelPer);
		UnityEngine.PlayerPrefs.SetString("Power", levelCode);
		UnityEngine.PlayerPrefs.SetString("OKTemp", levelPerCode);
		UnityEngine.PlayerPrefs.SetInt("REM", key);
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Loads the counters and the level. If either the level or the floored percent differs from
	/// its decoded copy, both are reset to 0. A stored percent of 42.7 is compared as 42.
	/// </summary>
	public static void getRecordFromPrefs()
	{
		string levelCode = null;
		string levelPerCode = null;
		int decodedLevel;
		int decodedLevelPer;
		int key;
		MenuF.gRecordNoofRace = checked((long)UnityEngine.PlayerPrefs.GetFloat("RecordNoofRace", 0));
		MenuF.gRecordTotalWin = checked((long)UnityEngine.PlayerPrefs.GetFloat("RecordTotalWin", 0));
		MenuF.gRecordTotalLost = checked((long)UnityEngine.PlayerPrefs.GetFloat("RecordTotalLost", 0));
		MenuF.gRecordLevel = UnityEngine.PlayerPrefs.GetInt("RecordLevel", 0);
		MenuF.gRecordLevelPer = UnityEngine.PlayerPrefs.GetFloat("RecordLevelPer", 0);
		key = UnityEngine.PlayerPrefs.GetInt("REM", 0);
		levelCode = UnityEngine.PlayerPrefs.GetString("Power", "0");
		levelPerCode = UnityEngine.PlayerPrefs.GetString("OKTemp", "0");
		decodedLevel = checked((int)PubF.gDecodeData(levelCode, key));
		decodedLevelPer = checked((int)PubF.gDecodeData(levelPerCode, key));
		if (MenuF.gRecordLevel != decodedLevel || UnityEngine.Mathf.Floor(MenuF.gRecordLevelPer) != decodedLevelPer)
		{
			MenuF.gRecordLevel = 0;
			MenuF.gRecordLevelPer = 0;
		}
	}

	/// <summary>
	/// Loads the 20 stored records and sorts them by win amount, largest first. Each of the 20
	/// passes finds the largest remaining win, copies that slot's four values into the next rank
	/// and zeroes the win so it is not picked again.
	/// </summary>
	public static void getRecordTop20FromPrefs()
	{
		int i;
		int pass;
		long[] wins = new long [21];
		long best;
		int bestIndex;
		int rank;
		i = 1;
		for (; i < MenuF.gRecordTopType.Length; i = checked(i + 1))
		{
			// Wins are truncated to long for ranking, so a win whose whole part is 0 is never
			// listed. Equal whole parts keep the lower slot first, because only a strictly larger
			// value replaces the best.
			wins[i] = checked((long)UnityEngine.PlayerPrefs.GetFloat("RecordTopWin" + i.ToString(), 0));
			MenuF.gRecordTopType[i] = 0;
			MenuF.gRecordTopPay[i] = 0;
			MenuF.gRecordTopBet[i] = 0;
			MenuF.gRecordTopWin[i] = 0;
		}
		rank = 0;
		pass = 1;
		for (; pass < MenuF.gRecordTopType.Length; pass = checked(pass + 1))
		{
			rank = checked(rank + 1);
			best = 0;
			bestIndex = 0;
			i = 1;
			for (; i < MenuF.gRecordTopType.Length; i = checked(i + 1))
			{
				if (wins[i] > best)
				{
					best = wins[i];
					bestIndex = i;
				}
			}
			// Once no positive win is left, the remaining ranks stay zeroed and DisplayRecord
			// skips them.
			if (best > 0)
			{
				MenuF.gRecordTopType[rank] = UnityEngine.PlayerPrefs.GetInt("RecordTopType" + bestIndex.ToString(), 0);
				MenuF.gRecordTopPay[rank] = UnityEngine.PlayerPrefs.GetFloat("RecordTopPay" + bestIndex.ToString(), 0);
				MenuF.gRecordTopBet[rank] = UnityEngine.PlayerPrefs.GetInt("RecordTopBet" + bestIndex.ToString(), 0);
				MenuF.gRecordTopWin[rank] = UnityEngine.PlayerPrefs.GetFloat("RecordTopWin" + bestIndex.ToString(), 0);
				wins[bestIndex] = 0L;
			}
		}
	}

	/// <summary>
	/// Writes slots 1 to 20 in their current order, which after getRecordTop20FromPrefs is rank
	/// order.
	/// </summary>
	public static void SaveRecordTop20ToPrefs()
	{
		int i;
		i = 1;
		for (; i < MenuF.gRecordTopType.Length; i = checked(i + 1))
		{
			UnityEngine.PlayerPrefs.SetInt("RecordTopType" + i.ToString(), checked((int)MenuF.gRecordTopType[i]));
			UnityEngine.PlayerPrefs.SetFloat("RecordTopPay" + i.ToString(), MenuF.gRecordTopPay[i]);
			UnityEngine.PlayerPrefs.SetInt("RecordTopBet" + i.ToString(), checked((int)MenuF.gRecordTopBet[i]));
			UnityEngine.PlayerPrefs.SetFloat("RecordTopWin" + i.ToString(), MenuF.gRecordTopWin[i]);
		}
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Zeroes the counters, the level and all 20 top slots, then writes them straight to prefs,
	/// which also stores fresh encoded level copies.
	/// </summary>
	public static void ResetRecord()
	{
		int i;
		MenuF.gRecordNoofRace = 0;
		MenuF.gRecordTotalWin = 0;
		MenuF.gRecordTotalLost = 0;
		MenuF.gRecordLevel = 0;
		MenuF.gRecordLevelPer = 0;
		i = 1;
		for (; i < MenuF.gRecordTopType.Length; i = checked(i + 1))
		{
			MenuF.gRecordTopType[i] = 0;
			MenuF.gRecordTopPay[i] = 0;
			MenuF.gRecordTopBet[i] = 0;
			MenuF.gRecordTopWin[i] = 0;
		}
		MenuF.SaveRecordToPrefs();
		MenuF.SaveRecordTop20ToPrefs();
	}

	/// <summary>
	/// Polled from OnGUI while lPurchaseProcess is set. Status 1 grants the pack for lPurchaseItem
	/// (items 1 to 5 give 5000, 10000, 20000, 50000 and 100000 credits) and saves. Status 2 ends
	/// the purchase, and status 3 ends it and shows the network error. Each final status is set
	/// back to 0 so it is handled once; any other status keeps the polling going.
	/// </summary>
	public virtual void PurchaseFinished()
	{
		if (RuntimeServices.EqualityOperator(InappF.GetPurchaseStatus(), 1))
		{
			InappF.SetPurchaseStatus(0);
			switch (this.lPurchaseItem)
			{
				case 1:
				{
					MenuF.AddCredits(5000);
					break;
				}
				case 2:
				{
					MenuF.AddCredits(10000);
					break;
				}
				case 3:
				{
					MenuF.AddCredits(20000);
					break;
				}
				case 4:
				{
					MenuF.AddCredits(50000);
					break;
				}
				case 5:
				{
					MenuF.AddCredits(100000);
					break;
				}
			}
			MenuF.SaveCredits();
			SoundF.SoundPlay(0, SoundF.AudBETCoin, 0.8f, false);
			this.lPurchaseProcess = false;
			this.lPurchaseItem = 0;
		}
		else if (RuntimeServices.EqualityOperator(InappF.GetPurchaseStatus(), 2))
		{
			InappF.SetPurchaseStatus(0);
			this.lPurchaseProcess = false;
			this.lPurchaseItem = 0;
		}
		else if (RuntimeServices.EqualityOperator(InappF.GetPurchaseStatus(), 3))
		{
			InappF.SetPurchaseStatus(0);
			this.lPurchaseProcess = false;
			this.lPurchaseItem = 0;
			this.lNetworkError = true;
		}
	}

	/// <summary>
	/// Initialises the ad plugin, creates banner 1 and shows it. It is called from Start, from the
	/// WinQ button and when the top-ad countdown ends.
	/// </summary>
	public virtual void StartAdmobAdv()
	{
		AdmobF.Admob_init();
		AdmobF.Admob_createBanner(1);
		AdmobF.Admob_showBanner();
	}
}
