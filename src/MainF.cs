/*
 * Runs a 3D horse race scene and its on-screen overlay, sharing nearly all race state through the
 * static fields of RunV, BetF and SoundF. Start resets that state and sets gFirstLoad, so the
 * first Update does the one-time setup and ShatinScr_Start. Every later Update calls
 * ShatinScr_RenderAll, which turns race distances into horse and jockey transforms, then runs
 * sound, the camera and the gate. OnGUI draws the leader strip, the bet chips, the sound toggles
 * and the skip or result screens, all from that shared state. Per-horse arrays are 1-based.
 */
using System;

[System.Serializable]
public partial class MainF : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GUISkin MenuSkin;

	public UnityEngine.Vector3 lGatePos;
	public bool lGateHide;
	
	/// <summary>
	/// Per-horse arrays are sized gNoofRacingHorse+1 because every loop runs horse numbers 1 to
	/// gNoofRacingHorse; slot 0 is never written here.
	/// </summary>
	public UnityEngine.Vector3[] lHorsePos = new UnityEngine.Vector3[RunV.gNoofRacingHorse+1];
	public UnityEngine.Vector3[] lHorseRot = new UnityEngine.Vector3[RunV.gNoofRacingHorse+1];
	public UnityEngine.Vector3[] lHorseCamRot = new UnityEngine.Vector3[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRRotY = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRRotZ = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRBoomMoveZ = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRBoomZ = new float[RunV.gNoofRacingHorse+1];
	public float[] lOldHorseHor = new float[RunV.gNoofRacingHorse+1];
	public int[] lHorseHoleCur = new int[RunV.gNoofRacingHorse+1];
	public int lScreenUpDownMove;
	public float lScreenUpDown;
	public int lRunViewerFocusHorse;
	
	/// <summary>
	/// Static textures are shared by all instances and are reloaded by LoadPubTexture each time
	/// ShatinScr_Start runs.
	/// </summary>
	public static UnityEngine.Texture2D[]  TexHorse = new UnityEngine.Texture2D[RunV.gNoofRacingHorse+1];
	public static UnityEngine.Texture2D[]  TexHorseHair = new UnityEngine.Texture2D[RunV.gNoofRacingHorse+1];
	public static UnityEngine.Texture2D[]  TexJockey = new UnityEngine.Texture2D[RunV.gNoofRacingHorse+1];
	public static UnityEngine.Texture2D[]  TexHorse_Shadow = new UnityEngine.Texture2D[6];
	public static UnityEngine.Texture[]  TexSortNo = new UnityEngine.Texture[RunV.gNoofRacingHorse+1];
	public static UnityEngine.Texture[]  TexBetW_no = new UnityEngine.Texture[RunV.gNoofRacingHorse+1];   // win 號碼
	/// <summary>
	/// Only cells with the first index below the second are loaded (for example [2,5], never
	/// [5,2]), and OnGUI reads only those cells.
	/// </summary>
	public static UnityEngine.Texture[,] TexBetQ_no = new UnityEngine.Texture[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];  // Quinella 號碼
	/// <summary>
	/// LoadPubTexture fills indexes 1 to 6; index 0 stays empty.
	/// </summary>
	public static UnityEngine.Texture[]  TexResultNo = new UnityEngine.Texture[7];
	
	public long lGateStartingFlag;
	public bool lGateStartingUp;
	public long lGateControlFlag;
	public bool lGateControlUp;
	public float lGateDelayCount;
	public bool lGateDelayOK;
	public float lGateColor;
	public int lRunCountDownFlag;
	public float lRunInterval;
	
	public float lRunReplayInterval;
	public int lRunReplayTurn;
	public bool lRunReplayStop;
	public string[] lRunReplayTime = new string[7];
	public string[] lRunReplayHorStr = new string[7];
	public string[] lRunReplayVerStr = new string[7];
	
	public string[] lRunReplayImageNoStr = new string[7];
	public string[] lRunReplayCurSpeedStr = new string[7];
	public string[] lRunReplayMaxSpeedStr = new string[7];
	public string[] lRunReplaySoundStr = new string[7];
	public int[] lRunSortVER = new int[RunV.gNoofRacingHorse+1];
	public int lRunClickLR;
	public float lRunCurCamMove;
	public float lRunCamMove;
	public float lRunCamRotY;
	public float lRunCamPosX;
	
	public long lLastTime;
	public bool lGetOnlineValue;
	public UnityEngine.Vector3 lOrigin1;
	public UnityEngine.Vector3 lOrigin2;
	public UnityEngine.Vector3 lOrigin3;
	public UnityEngine.Vector3 lOrigin4;
	public int lLastPeopleSoundHorNo;
	public float lLastPeopleSoundVolume;
	public int lRunningSoundUpDown;
	public float lRunningSoundVolume;
	public int lLastPeopleRandomSound;
	public float lLastPeopleRandomInterval;
	public float lCCTempHor;
	public float lCCTempVer;
	
	public bool lCCCamStop;
	public bool lCCSpecialCam;	
	public int lCCHorSortNo;
	public UnityEngine.Vector3 lCCCamPosVector;
	public UnityEngine.Vector3 lCCOldPos;
	public UnityEngine.Vector3 lCCOldLookAt;
	public UnityEngine.Vector3 lCCNewPos;
	public UnityEngine.Vector3 lCCNewLookAt;
	public float lCCHorVer;
	public int lCCOldStatus;
	public int lCCStatus;
	public float lCCSecond;
	public float lCCDistance;
	public float lCCCurDistance;
	public float lCCFlagDistance;	
	public UnityEngine.Vector3 lCCAdj;
	public UnityEngine.Vector3 lCCCurAdj;
	public UnityEngine.Vector3 lCCFlagAdj;
	public float lCCViewFrustum;
	public float lCCCurViewFrustum;
	public float lCCFlagViewFrustum;	
	public float lLast400CamMove;
	
	public int lControlHorseCamNo;
	
	public string lTempPrevAction;
	public string lTempAction;
	public string lTempSendData;
	
	public float lSpAddSpeed;
	
	
	
	public bool lisRound;
	
	public bool lWinAction;
	
	public bool lTakePhoto;
	public bool lShowPhoto;
	/// <summary>
	/// LoadPubTexture replaces this with a new 1024x512 render texture on each call.
	/// </summary>
	public static UnityEngine.RenderTexture TexPhoto;
	public float lTimeCount;
	public float lTimeStartPaid;
	public int lSoundChannel;
	public long lUserTotalWin;
	public long lUserTotalQ;
	public long lUserTotalTemp;
	public int lUserTotalCount;
	public int lQNo1;
	public int lQNo2;
	public bool lExit;
	
	public float lSkipScreenLeft;
	public int lSkipScreenNo;
	
	public UnityEngine.Rect ButSpeakOnOff;
	public UnityEngine.Rect ButSoundOnOff;
	public bool lSaveMenuSetup;
	
	public int lFinishStep;
	public float lPressHold;
	public UnityEngine.Vector2 lPressPos;
	public bool isPress;
	
	public static int lOldLevel;
	public static int lNewLevel;
	public static int lCurLevel;
	public static float lOldLevelPer;
	public static float lNewLevelPer;
	public static float lCurLevelPer;
	public static int lLevelUpCredits;
	public static int lCurLevelUpCredits;
	public static int lUpDownPer;
	
	public UnityEngine.GameObject[] ObjHorseShadow = new UnityEngine.GameObject[RunV.gNoofRacingHorse+1];
	public int[] lShadowCount = new int[RunV.gNoofRacingHorse+1];
	public float[] lShadowInterval = new float[RunV.gNoofRacingHorse+1];
	public UnityEngine.GameObject[,] ObjFootHole = new UnityEngine.GameObject[RunV.gNoofRacingHorse+1,31];
	
	
	public UnityEngine.GameObject ObjLugger_W_Race1000;
	public UnityEngine.GameObject ObjLugger_W_Race1800;
	
	public static UnityEngine.Texture Texall_ColourBar;
	public static UnityEngine.Texture TexResult;
	public static UnityEngine.Texture Texskip_screen01;
	public static UnityEngine.Texture Texskip_screen02;
	public static UnityEngine.Texture TexRacing_sound_ON;
	public static UnityEngine.Texture TexRacing_sound_OFF;
	public static UnityEngine.Texture TexRacing_music_ON;
	public static UnityEngine.Texture TexRacing_music_OFF;
	
	public virtual void  Start ()
	{
		// Setting gFirstLoad makes the next Update run the full scene setup instead of rendering.
		RunV.gTimeElapsed = 0;
		RunV.gScreenShowPrev = 0;
		RunV.gScreenShow = 1;
		RunV.gFirstLoad = true;
		RunV.gRacStartTime = "";
		lSaveMenuSetup = false;

		Init_Button();
	}


	public virtual void  Update ()
	{
		// Elapsed frame time in milliseconds: a 0.016 s frame gives 16, and gFPS then becomes
		// floor(1000/16) = 62. The guard skips the FPS division when deltaTime is zero.
		RunV.gTimeElapsed = UnityEngine.Time.deltaTime*1000;
		if (RunV.gTimeElapsed>0) {
			RunV.gFPS = UnityEngine.Mathf.Floor(1000/RunV.gTimeElapsed);
		}
		// The flag is cleared first so the setup runs once. ShatinScr_Start comes after the
		// Prepare_ calls, and ShatinScr_RenderAll first runs on the following frame.
		if (RunV.gFirstLoad) {
			RunV.gFirstLoad = false;
			ShatinScr_Init();
			Prepare_HorseJockey();
			SoundF.Prepare_AudioChannel();
			Prepare_Lugger();
			Prepare_Building();
			Prepare_Land();
			ShatinScr_Start();
			RunV.gRacMode = 8;
		}
		else {
			ShatinScr_RenderAll();
		}
	}

	public virtual void Init_Button() 
	{
		// These match the rects OnGUI uses for the music icon (at 10,10) and the speaker icon (at
		// 65,10). Like every rect here, they go through PubF.ALeft/ATop/AWidth/AHeight.
		ButSoundOnOff = new UnityEngine.Rect(PubF.ALeft(10),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32));
		ButSpeakOnOff = new UnityEngine.Rect(PubF.ALeft(65),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32));
	}
	
	public virtual void  OnGUI ()
	{
		int horseNo;
		int horseNo2;
		int posX;
		int posY;
		// OnGUI runs for every GUI event, several times a frame; only the repaint event counts the
		// frame's time, so the payout and skip screens and the tap hold advance once a frame.
		RunV.gTimeElapsed = UnityEngine.Event.current.type == UnityEngine.EventType.Repaint ? UnityEngine.Time.deltaTime*1000 : 0;
		if (MenuSkin) {
			UnityEngine.GUI.skin = MenuSkin;
		}
		// While the result photo is shown, it replaces the whole race overlay; input checks below
		// still run.
		if (lShowPhoto) {
			Draw_RacingResult();
		}
		else {
			// The strip shows only once the last finishing-order slot is filled, and only until
			// the leader is 5000 past gRacLastDistance[1]. It always draws slots 1 to 6, stepping
			// 87 across from x=225.
			if (RunV.gRacRunSortHor[RunV.gNoofRacingHorse]>0) {
				if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[1]+5000) {
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(214),PubF.ATop(570),PubF.AWidth(512),PubF.AHeight(8)),Texall_ColourBar);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(225),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[1]]);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(312),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[2]]);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(399),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[3]]);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(486),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[4]]);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(573),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[5]]);
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(660),PubF.ATop(505),PubF.AWidth(64),PubF.AHeight(64)),TexSortNo[RunV.gRacRunSortHor[6]]);
				}
				
			}
			// Win chips are 32 wide but advance 28, so they overlap slightly. A chip is drawn
			// opaque only when gRacStatus >= 8 and its horse leads; otherwise it is drawn at half
			// alpha, and the color is reset so later draws are not faded.
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[1]+5000) {
				posX = 5;
				posY = 590;
				horseNo = 1;
				for (;horseNo<=RunV.gNoofRacingHorse; ++horseNo) {
					if (BetF.gBetWinBet[horseNo]>0) {
						if (horseNo==RunV.gRacRunSortHor[1]&&RunV.gRacStatus>=8) {
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(posX),PubF.ATop(posY),PubF.AWidth(32),PubF.AHeight(32)),TexBetW_no[horseNo]);
						}
						else {
							UnityEngine.GUI.color = new UnityEngine.Color(1.0F,1.0F,1.0F,0.5F);
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(posX),PubF.ATop(posY),PubF.AWidth(32),PubF.AHeight(32)),TexBetW_no[horseNo]);
							UnityEngine.GUI.color = new UnityEngine.Color(1.0F,1.0F,1.0F,1.0F);
						}
						posX = posX+28;
					}
				}
				
				// Quinella chips start 5 past the last win chip. Example: win bets on horses 2 and
				// 5 put chips at x=5 and 33, which leaves posX at 61, so the 2-5 quinella chip
				// goes at 66. A pair is highlighted when it matches the first two finishers in
				// either order.
				posX = posX+5;
				horseNo = 1;
				for (;horseNo<=(RunV.gNoofRacingHorse-1); ++horseNo) {
					horseNo2 = horseNo+1;
					for (;horseNo2<=RunV.gNoofRacingHorse; ++horseNo2) {
						if (horseNo!=horseNo2&&BetF.gBetQBet[horseNo, horseNo2]>0) {
							if (RunV.gRacStatus>=8&&(horseNo==RunV.gRacRunSortHor[1]&&horseNo2==RunV.gRacRunSortHor[2]||horseNo2==RunV.gRacRunSortHor[1]&&horseNo==RunV.gRacRunSortHor[2])) {
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(posX),PubF.ATop(posY),PubF.AWidth(64),PubF.AHeight(32)),TexBetQ_no[horseNo, horseNo2]);
							}
							else {
								UnityEngine.GUI.color = new UnityEngine.Color(1.0F,1.0F,1.0F,0.5F);
								UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(posX),PubF.ATop(posY),PubF.AWidth(64),PubF.AHeight(32)),TexBetQ_no[horseNo, horseNo2]);
								UnityEngine.GUI.color = new UnityEngine.Color(1.0F,1.0F,1.0F,1.0F);
							}
							posX = posX+48;
						}
					}
				}
				
			}
			// gStopSound == 1 selects the music-off icon. The speaker icon is drawn only when
			// gLang == 2.
			if (SoundF.gStopSound==1) {
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(10),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32)),TexRacing_music_OFF);
			}
			else {
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(10),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32)),TexRacing_music_ON);
			}
			if (RunV.gLang==2) {
				if (SoundF.gStopSpeaker==0) {
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(65),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32)),TexRacing_sound_ON);
				}
				else {
					UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(65),PubF.ATop(10),PubF.AWidth(48),PubF.AHeight(32)),TexRacing_sound_OFF);
				}
			}
			// Once the leader is 3500 past gRacFirstDistance[2], the skip screen is drawn on every
			// GUI event until lSkipScreenLeft reaches -1824 or lower.
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]]>(RunV.gRacFirstDistance[2]+3500)) {
				if (!(lSkipScreenLeft<=-1824)) {
					Draw_SkipScreen();
				}
			}
		}
		// These run on every GUI event, whichever screen is showing.
		CheckInputButton();
		MenuF.DisplaySystemInfo();
	}
	
	public virtual void LoadPubTexture ()
	{
		int horseNo;
		int resultNo;
		// Resource names are built from horse numbers, for example "No_3", "BetW_no3" and
		// "BetQ_no2_5". Resources.Load returns null for a missing asset, and that null is stored
		// as is.
		Texall_ColourBar = (UnityEngine.Texture)UnityEngine.Resources.Load("all_ColourBar");
		horseNo = 1;
		for (;horseNo<=RunV.gNoofRacingHorse; ++horseNo) {
			TexSortNo[horseNo] = (UnityEngine.Texture)UnityEngine.Resources.Load("No_" + horseNo.ToString());
			TexBetW_no[horseNo] = (UnityEngine.Texture)UnityEngine.Resources.Load("BetW_no" + horseNo.ToString());
		}
		
		horseNo = 1;
		// The inner loop starts at horseNo+1, so only ascending pairs are loaded, matching the
		// pairs OnGUI iterates.
		for (;horseNo<=(RunV.gNoofRacingHorse-1); ++horseNo) {
			for (int horseNo2=horseNo+1;horseNo2<=RunV.gNoofRacingHorse; ++horseNo2) {
				TexBetQ_no[horseNo, horseNo2] = (UnityEngine.Texture)UnityEngine.Resources.Load("BetQ_no" + horseNo.ToString() + "_" + horseNo2.ToString());
			}
		}
		
		TexResult = (UnityEngine.Texture)UnityEngine.Resources.Load("result");
		resultNo = 1;
		for (;resultNo<TexResultNo.Length; ++resultNo) {
			TexResultNo[resultNo] = (UnityEngine.Texture)UnityEngine.Resources.Load("ResultNo" + resultNo.ToString());
		}
		
		Texskip_screen01 = (UnityEngine.Texture)UnityEngine.Resources.Load("skip_screen01");
		Texskip_screen02 = (UnityEngine.Texture)UnityEngine.Resources.Load("skip_screen02");
		TexRacing_sound_ON = (UnityEngine.Texture)UnityEngine.Resources.Load("Racing_sound_ON");
		TexRacing_sound_OFF = (UnityEngine.Texture)UnityEngine.Resources.Load("Racing_sound_OFF");
		TexRacing_music_ON = (UnityEngine.Texture)UnityEngine.Resources.Load("Racing_music_ON");
		TexRacing_music_OFF = (UnityEngine.Texture)UnityEngine.Resources.Load("Racing_music_OFF");
		TexPhoto = new UnityEngine.RenderTexture(1024,512,1);
	}
	
	
	public virtual void  ShatinScr_Init ()
	{
		// Four reference points share x and y. Point 3 lies 500 along z past point 1, and point 4
		// lies 500 before point 2.
		lOrigin1.x = 17381.2F;
		lOrigin1.y = 32;
		lOrigin1.z = 55000;
		lOrigin2.x = 17381.2F;
		lOrigin2.y = 32;
		lOrigin2.z = 105000;
		lOrigin3.x = 17381.2F;
		lOrigin3.y = 32;
		lOrigin3.z = 55500;
		lOrigin4.x = 17381.2F;
		lOrigin4.y = 32;
		lOrigin4.z = 104500;
	}

	public virtual void GUI_Init ()
	{
		LoadPubTexture();
	}

	/// <summary>
	/// Textures are loaded before the gate is placed. RunF.PrepareDistance runs before
	/// RunF.InitRunVariable.
	/// </summary>
	public virtual void  ShatinScr_Start ()
	{
		int horseNo;
		GUI_Init();
		SetGatePos();
		RunF.PrepareDistance();
		RunF.InitRunVariable();
		horseNo = 1;
		for (;horseNo<=RunV.gNoofRacingHorse; ++horseNo) {
			// Horses start spaced 150 apart across x (horse 1 at 350, horse 6 at 1100), all facing
			// y = 180.
			lHorsePos[horseNo] = new UnityEngine.Vector3(200+horseNo*150, 32, 0);
			lHorseRot[horseNo] = new UnityEngine.Vector3(0, 180, 0);
			lHorseCamRot[horseNo] = new UnityEngine.Vector3(0, 180, 0);
			lHorseLRRotY[horseNo] = 0;
			lHorseLRRotZ[horseNo] = 0;
			lHorseLRBoomMoveZ[horseNo] = 0;
			lHorseLRBoomZ[horseNo] = 0;
			lShadowCount[horseNo] = 1;
			RunV.gRacRunImageStr[horseNo] = "";
			RunV.gRacUserAction[horseNo] = "";
			RunV.gRacUserActionPrev[horseNo] = "";
			RunV.gRacUserActionClick[horseNo] = "";
		}
		
		// Each flag becomes floor(Random.value*300)+1, which is 1 to 300, or 301 if Random.value
		// returns exactly 1.
		lGateStartingFlag = (long)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*300)+1);
		lGateStartingUp = true;
		lGateControlFlag = (long)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*300)+1);
		lGateControlUp = false;
		lGateDelayOK = false;
		RunV.gGateOpen = false;
		lGateColor = 0;
		lGateDelayCount = 0;
		lGateHide = false;
		lTakePhoto = false;
		lShowPhoto = false;
		lExit = false;
		SoundF.gGateOpenSound = false;
		SoundF.gSoundOpen = true;
		SoundF.Prepare_Speaker();
		horseNo = 1;
		for (;horseNo<=RunV.gNoofRacingHorse; ++horseNo) {
			lHorseHoleCur[horseNo] = 0;
			lOldHorseHor[horseNo] = 0;
		}
		
		lRunCountDownFlag = 0;
		lRunCurCamMove = 0;
		lRunCamMove = 0;
		lRunCamRotY = 0;
		lScreenUpDownMove = 1;
		lScreenUpDown = 0;
		lLast400CamMove = 0;
		lCCOldStatus = 0;
		lCCStatus = 0;
		lRunViewerFocusHorse = 0;
		
		// Position and look-at differ only by 0.01 in x, so the camera looks along negative x with
		// a 30-degree field of view.
		RunV.gMainCamera = UnityEngine.Camera.main;
		RunV.gMainCamPos.x = 1033.54F;
		RunV.gMainCamPos.y = 2.1F;
		RunV.gMainCamPos.z = -21.63F;
		RunV.gMainCamLookAt.x = 1033.53F;
		RunV.gMainCamLookAt.y = 2.1F;
		RunV.gMainCamLookAt.z = -21.63F;
		UnityEngine.Camera.mainCamera.transform.position = RunV.gMainCamPos;
		UnityEngine.Camera.mainCamera.transform.LookAt(RunV.gMainCamLookAt);
		UnityEngine.Camera.mainCamera.fieldOfView = 30;
		lControlHorseCamNo = 1;
		RunV.gRacHaveRunning = true;
		lTempAction = "";
		// Status 4 sits below the thresholds used elsewhere: camera following in
		// ShatinScr_RenderAll needs more than 5, and bet highlighting in OnGUI needs 8 or more.
		RunV.gRacStatus = 4;
		// Both branches set the same interval, 45.
		if (RunV.gViewerMode>0) {
			RunV.gRunTempInterval = 45;
		}
		else {
			RunV.gRunTempInterval = 45;
		}
		
		// The running sound starts almost silent and marked as rising (lRunningSoundUpDown = 1).
		lRunningSoundVolume = 0.001F;
		lRunningSoundUpDown = 1;
		RunV.gJoyProInterval = 0;
	}

	public virtual void  ShatinScr_RenderAll ()
	{
		int horseNo;
		// Cleared at the start of every rendered frame.
		lGetOnlineValue = false;
		CalHorsePos();
		horseNo = 1;
		for (;horseNo<=RunV.gNoofRacingHorse; ++horseNo) {
			// A horse's display offset from RunF.CalDispHor is subtracted until it is within 5000
			// of gRacDistance*100. After that the raw distance is used. For a 1200 race, the
			// offset applies below 115000.
			if (RunV.gRacRunHor[horseNo]<(RunV.gRacDistance*100-5000)) {
				RunV.gRacRunActualHor[horseNo] = RunV.gRacRunHor[horseNo] - RunF.CalDispHor(horseNo);
			}
			else {
				RunV.gRacRunActualHor[horseNo] = RunV.gRacRunHor[horseNo];
			}
			CalActualHorPosition(horseNo, false, 0, 0, false, 0, 0);
			// Internal coordinates map to world coordinates as (z/100, y/100, -x/100); for example
			// (350, 32, 0) becomes (0, 0.32, -3.5). Transform.position returns a copy, so each
			// axis is read, changed and assigned back.
			float posX = lHorsePos[horseNo].z/100;
			float posY = lHorsePos[horseNo].y/100;
			float posZ = lHorsePos[horseNo].x/-100;
			UnityEngine.Vector3 objPos = RunV.gRunHorse[horseNo].transform.position;
			objPos.x = posX;
			RunV.gRunHorse[horseNo].transform.position = objPos;
			objPos = RunV.gRunHorse[horseNo].transform.position;
			objPos.y = posY;
			RunV.gRunHorse[horseNo].transform.position = objPos;
			objPos = RunV.gRunHorse[horseNo].transform.position;
			objPos.z = posZ;
			RunV.gRunHorse[horseNo].transform.position = objPos;
			// The rotation is reset before the yaw is set from the horse's heading minus 90.
			RunV.gRunHorse[horseNo].transform.rotation = UnityEngine.Quaternion.identity;
			RunV.gRunHorse[horseNo].transform.eulerAngles = new UnityEngine.Vector3(0, lHorseRot[horseNo].y-90, 0);
			Draw_HorseShadow(horseNo);
			// Foot holes are drawn only when MenuF.gDevice == 2.
			if (MenuF.gDevice==2) {
				Draw_FootHole(horseNo);
			}
			// The jockey gets exactly the horse's position and yaw, so the two move as one.
			posX = lHorsePos[horseNo].z/100;
			posY = lHorsePos[horseNo].y/100;
			posZ = lHorsePos[horseNo].x/-100;
			objPos = RunV.gRunJockey[horseNo].transform.position;
			objPos.x = posX;
			RunV.gRunJockey[horseNo].transform.position = objPos;
			objPos = RunV.gRunJockey[horseNo].transform.position;
			objPos.y = posY;
			RunV.gRunJockey[horseNo].transform.position = objPos;
			objPos = RunV.gRunJockey[horseNo].transform.position;
			objPos.z = posZ;
			RunV.gRunJockey[horseNo].transform.position = objPos;
			RunV.gRunJockey[horseNo].transform.rotation = UnityEngine.Quaternion.identity;
			RunV.gRunJockey[horseNo].transform.eulerAngles = new UnityEngine.Vector3(0, lHorseRot[horseNo].y-90, 0);
			ChangeAnimationAction(horseNo);
			ChangeAnimationSpeed(horseNo);
		}
		
		SoundControl();
		SoundF.SpeakerControl();
		// In control view, camera mode 1 pulls back from -400 to -600 before gRacRoundDistance[4],
		// at 200 per second (about 3.2 per 16 ms frame). A step can pass 200 for one frame before
		// the next frame clamps it. Other camera numbers sit 512 further forward.
		if (RunV.gRacControlView) {
			lCCCurViewFrustum = 50;
			if (RunV.gRacStatus>5) {
				if (lControlHorseCamNo==1) {
					if (RunV.gRacRunHor[RunV.gRacUserControlHorse]<RunV.gRacRoundDistance[4]) {
						if (lLast400CamMove>200) {
							lLast400CamMove = 200;
						}
						else {
							if (lLast400CamMove<200) {
								lLast400CamMove = lLast400CamMove+200*RunV.gTimeElapsed*0.001F;
							}
						}
						SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y-180+lRunCamRotY, -400-lLast400CamMove+lRunCamPosX, 0);
					}
					else {
						SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y-180+lRunCamRotY, -400+lRunCamPosX, 0);
					}
				}
				else {
					SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y-180+lRunCamRotY, -400+lRunCamPosX+512, 0);
				}
			}
			// After the controlled horse starts moving, lScreenUpDown bobs between 0 and 5 at 20
			// per second, a quarter second each way. State 1 rises, state 2 falls, and any other
			// state holds it at 0.
			if (RunV.gRacRunHor[RunV.gRacUserControlHorse]>0) {
				if (lScreenUpDownMove==1) {
					lScreenUpDown = lScreenUpDown+20*RunV.gTimeElapsed*0.001F;
					if (lScreenUpDown>5) {
						lScreenUpDown = 5;
					}
					if (lScreenUpDown==5) {
						lScreenUpDownMove = 2;
					}
				}
				else {
					if (lScreenUpDownMove==2) {
						lScreenUpDown = lScreenUpDown-20*RunV.gTimeElapsed*0.001F;
						if (lScreenUpDown<0) {
							lScreenUpDown = 0;
						}
						if (lScreenUpDown==0) {
							lScreenUpDownMove = 1;
						}
					}
					else {
						lScreenUpDown = 0;
					}
				}
			}
		}
		else {
			// Without control view, getViewerCam drives the camera once gRacStatus is above 5.
			if (RunV.gRacStatus>5) {
				getViewerCam();
			}
		}
		// The gate is hidden once the gate is open and the last-placed horse passes a threshold.
		// That threshold is gRacLastDistance[10]-60000 on land 1 for 2000 to 2400 or on land 3 for
		// 1650 to 2000, and gRacLastDistance[4] for other distances on those lands. On any other
		// land the gate is never hidden. Once hidden, the check stops until ShatinScr_Start clears
		// lGateHide.
		if (!lGateHide) {
			if (RunV.gRacLand==1) {
				if (RunV.gRacDistance>=2000&&RunV.gRacDistance<=2400) {
					if (RunV.gGateOpen&&RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]]>(RunV.gRacLastDistance[10]-60000)) {
						lGateHide = true;
					}
				}
				else {
					if (RunV.gGateOpen&&RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]]>RunV.gRacLastDistance[4]) {
						lGateHide = true;
					}
				}
			}
			else {
				if (RunV.gRacLand==3) {
					if (RunV.gRacDistance>=1650&&RunV.gRacDistance<=2000) {
						if (RunV.gGateOpen&&RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]]>(RunV.gRacLastDistance[10]-60000)) {
							lGateHide = true;
						}
					}
					else {
						if (RunV.gGateOpen&&RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]]>RunV.gRacLastDistance[4]) {
							lGateHide = true;
						}
					}
				}
			}
			if (lGateHide) {
				// The gate is moved to (-1000, -1000, 1000), one axis at a time, for the same copy
				// reason as the horses.
				UnityEngine.Vector3 gatePos = RunV.gGateObject.transform.position;
				gatePos.x = -1000;
				RunV.gGateObject.transform.position = gatePos;
				gatePos = RunV.gGateObject.transform.position;
				gatePos.y = -1000;
				RunV.gGateObject.transform.position = gatePos;
				gatePos = RunV.gGateObject.transform.position;
				gatePos.z = 1000;
				RunV.gGateObject.transform.position = gatePos;
			}
		}
	}




}
