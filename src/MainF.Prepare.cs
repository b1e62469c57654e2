/*
 * Sets up a horse race scene and runs the race's per-tick finish logic for MainF. The Prepare_
 * methods find named scene objects and set them up: they give them composed textures, looping
 * animations and shared materials. SharedMaterialSameName renames each match so that the next
 * GameObject.Find reaches a different object. StartRun resets race settings in RunV and prepares
 * each computer horse. StartCalRunning then moves the race one step per call: it advances horses
 * through getHorsePosition and ranks finishers by their interpolated crossing time. Once the race
 * ends, it fills in and tie-breaks the final order and then sets gRacStatus to 9. All race state
 * lives in static RunV arrays indexed from 1 by horse number.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour {
	
	public virtual void iPhoneVersionAdjustView() {
		// Each call adds 8 again, so two calls shift lCCViewFrustum by 16.
		lCCViewFrustum += 8;
	}
	
	/// <summary>
	/// Needs scene objects named Horse_ModelN, HorseShadowN, Ridder_ModelN, HorseN, RidderN and
	/// Whip for N from 1 to gNoofRacingHorse, because each GameObject.Find result is used without a
	/// null check. Arrays are filled from index 1; index 0 is not touched here.
	/// </summary>
	public virtual void Prepare_HorseJockey() {
		int lHorseCount = 0;
		int lActionNo = 0;
		for (lHorseCount = 1; lHorseCount <= RunV.gNoofRacingHorse; lHorseCount++) {
			RunV.gRunHorse[lHorseCount] = GameObject.Find("Horse_Model" + lHorseCount);
			// Horses start parked at z -30, reset to identity and then turned 90 degrees about y.
			RunV.gRunHorse[lHorseCount].transform.position = new Vector3(0, 0f, -30f);
			RunV.gRunHorse[lHorseCount].transform.rotation = Quaternion.identity;
			Vector3 lAngles = RunV.gRunHorse[lHorseCount].transform.eulerAngles;
			lAngles.y = lAngles.y + 90;
			RunV.gRunHorse[lHorseCount].transform.eulerAngles = lAngles;
			
			ObjHorseShadow[lHorseCount] = GameObject.Find("HorseShadow" + lHorseCount);
			ObjHorseShadow[lHorseCount].transform.localScale = new Vector3(0.13f, 1, 0.6f);
			// Every shadow, shadow 1 included, takes shadow 1's material array. Reading materials
			// gives shadow 1 its own instances, which the others then share.
			ObjHorseShadow[lHorseCount].GetComponent<Renderer>().sharedMaterials = ObjHorseShadow[1].GetComponent<Renderer>().materials;
			
			RunV.gRunJockey[lHorseCount] = GameObject.Find("Ridder_Model" + lHorseCount);
			RunV.gRunJockey[lHorseCount].transform.position = new Vector3(0, 0f, -30f);
			// Unlike the horse, the jockey's rotation is not reset to identity first, so the 90
			// degrees is added to whatever rotation it already had.
			lAngles = RunV.gRunJockey[lHorseCount].transform.eulerAngles;
			lAngles.y = lAngles.y + 90;
			RunV.gRunJockey[lHorseCount].transform.eulerAngles = lAngles;
		}
		
		RunV.gRunHorseAction[1] = "HRRunSp01";
		RunV.gRunHorseAction[2] = "HRAddSp02";
		RunV.gRunHorseAction[3] = "HRStopSp00";
		RunV.gRunHorseAction[4] = "HRTurnLASp01";
		RunV.gRunHorseAction[5] = "HRTurnLBSp01";
		RunV.gRunHorseAction[6] = "HRTurnRASp01";
		RunV.gRunHorseAction[7] = "HRTurnRBSp01";
		RunV.gRunHorseAction[8] = "HRBigAddSp03";
		RunV.gRunHorseAction[9] = "HRStandA";
		RunV.gRunHorseAction[10] = "HRStandB";
		RunV.gRunHorseAction[11] = "HRStandE";
		
		RunV.gRunJockeyAction[1] = "RdRunSp01";
		RunV.gRunJockeyAction[2] = "RdAddSp02";
		RunV.gRunJockeyAction[3] = "RdStopSp00";
		RunV.gRunJockeyAction[4] = "RdTurnLASp01";
		RunV.gRunJockeyAction[5] = "RdTurnLBSp01";
		RunV.gRunJockeyAction[6] = "RdTurnRASp01";
		RunV.gRunJockeyAction[7] = "RdTurnRBSp01";
		RunV.gRunJockeyAction[8] = "RdBigAddSp03";
		RunV.gRunJockeyAction[9] = "RdLFGASp03";
		RunV.gRunJockeyAction[10] = "RdLFGBSp03";
		RunV.gRunJockeyAction[11] = "RdRFGASp03";
		RunV.gRunJockeyAction[12] = "RdRFGBSp03";
		RunV.gRunJockeyAction[13] = "RdStandA";
		RunV.gRunJockeyAction[14] = "RdStandB";
		RunV.gRunJockeyAction[15] = "RdStandC";
		RunV.gRunJockeyAction[16] = "RdStandD";
		RunV.gRunJockeyAction[17] = "RdStandE";
		
		for (lHorseCount = 1; lHorseCount <= RunV.gNoofRacingHorse; lHorseCount++) {
			for (lActionNo = 1; lActionNo <= 11; lActionNo++) {
				RunV.gRunHorse[lHorseCount].GetComponent<Animation>()[RunV.gRunHorseAction[lActionNo]].wrapMode = WrapMode.Loop;
			}
			for (lActionNo = 1; lActionNo <= 17; lActionNo++) {
				RunV.gRunJockey[lHorseCount].GetComponent<Animation>()[RunV.gRunJockeyAction[lActionNo]].wrapMode = WrapMode.Loop;
			}
			// Keeps the clips on layer 0 of each horse and jockey in step with one another.
			RunV.gRunHorse[lHorseCount].GetComponent<Animation>().SyncLayer(0);
			RunV.gRunJockey[lHorseCount].GetComponent<Animation>().SyncLayer(0);
		}
		
		for (lHorseCount = 1; lHorseCount <= RunV.gNoofRacingHorse; lHorseCount++) {
			RunV.gRunHorseRenderer[lHorseCount] = GameObject.Find("Horse" + lHorseCount);
			Prepare_HorseTexture(lHorseCount);
			if (lHorseCount != 1) {
				// Horse 1 keeps its own materials, and the other horses start from instances taken
				// from horse 1. Reading material on the next line gives each renderer its own
				// instance, so one horse's texture does not appear on another.
				RunV.gRunHorseRenderer[lHorseCount].GetComponent<Renderer>().sharedMaterials = RunV.gRunHorseRenderer[1].GetComponent<Renderer>().materials;
			}
			RunV.gRunHorseRenderer[lHorseCount].GetComponent<Renderer>().material.mainTexture = TexHorse[lHorseCount];
			// Material slot 1 takes the hair texture, so every HorseN object needs at least two
			// materials.
			RunV.gRunHorseRenderer[lHorseCount].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", TexHorseHair[lHorseCount]);
			// Every shadow uses the first of the five shadow textures that Prepare_HorseTexture
			// loads.
			ObjHorseShadow[lHorseCount].GetComponent<Renderer>().material.mainTexture = TexHorse_Shadow[1];
		}
		
		for (lHorseCount = 1; lHorseCount <= RunV.gNoofRacingHorse; lHorseCount++) {
			RunV.gRunJockeyRenderer[lHorseCount] = GameObject.Find("Ridder" + lHorseCount);
			Prepare_JockeyTexture(lHorseCount);
			// The jockey body starts from horse 1's material and then gets its own instance
			// carrying the jockey texture.
			RunV.gRunJockeyRenderer[lHorseCount].GetComponent<Renderer>().sharedMaterial = RunV.gRunHorseRenderer[1].GetComponent<Renderer>().material;
			RunV.gRunJockeyRenderer[lHorseCount].GetComponent<Renderer>().material.mainTexture = TexJockey[lHorseCount];
			
			// The same pass reuses the renderer slot for the object named Whip. Renaming it to
			// WhipN removes it from the next Find("Whip"), so each pass reaches a different whip.
			// After the loop, each slot holds the whip rather than the RidderN object.
			RunV.gRunJockeyRenderer[lHorseCount] = GameObject.Find("Whip");
			RunV.gRunJockeyRenderer[lHorseCount].name = "Whip" + lHorseCount;
			RunV.gRunJockeyRenderer[lHorseCount].GetComponent<Renderer>().sharedMaterial = RunV.gRunHorseRenderer[1].GetComponent<Renderer>().material;
			RunV.gRunJockeyRenderer[lHorseCount].GetComponent<Renderer>().material.mainTexture = TexJockey[lHorseCount];
		}
		
		// Foot holes are built only when MenuF.gDevice is 2. The scene's FootHole object becomes
		// slot [1,1] and is cloned to fill 30 slots per horse, so 8 horses give 240 objects, 239
		// of them clones.
		if (MenuF.gDevice == 2) {
			ObjFootHole[1, 1] = GameObject.Find("FootHole");
			ObjFootHole[1, 1].transform.localScale = new Vector3(0.09f, 1, 0.13f);
			for (lHorseCount = 1; lHorseCount <= RunV.gNoofRacingHorse; lHorseCount++) {
				for (lActionNo = 1; lActionNo <= 30; lActionNo++) {
					// Skips only slot [1,1], which already holds the template.
					if (lHorseCount != 1 || lActionNo != 1) {
						ObjFootHole[lHorseCount, lActionNo] = (GameObject)Instantiate(ObjFootHole[1, 1], ObjFootHole[1, 1].transform.position, Quaternion.identity);
						ObjFootHole[lHorseCount, lActionNo].GetComponent<Renderer>().sharedMaterials = ObjFootHole[1, 1].GetComponent<Renderer>().materials;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds TexHorse[lHorseNo] by layering resources onto a new RGB24 texture the size of the
	/// Horse0 resource. The coat resource comes from gRacHORHR and the cloth number from the horse
	/// number itself. The method also loads the hair and shadow textures.
	/// </summary>
	public virtual void Prepare_HorseTexture(int lHorseNo) {
		int lTextureCount = 0;
		Texture2D TexNose = null;
		Texture2D TexShort = null;
		Texture2D TexNumber = null;
		Texture2D TexMosaic = null;
		TexNose = (Texture2D)Resources.Load("Horse0" + PubF.Right("00" + RunV.gRacHORHR[lHorseNo].ToString(), 2));
		// Random.value times 9, floored, plus 1 picks the mosaic index; a value of 0.5 gives
		// floor(4.5) + 1 = 5. It is drawn afresh on every call.
		TexMosaic = (Texture2D)Resources.Load("Object_0" + PubF.Right("00" + (Mathf.Floor(UnityEngine.Random.value * 9) + 1).ToString(), 2));
		TexShort = (Texture2D)Resources.Load("Cloth_02");
		TexNumber = (Texture2D)Resources.Load("Cloth_No0" + lHorseNo);
		// The layers go to PubF.CombineTex in this order: nose, shorts, number, then mosaic.
		// Shorts and number are both placed at half the nose height, and each result is fed into
		// the next call.
		TexHorse[lHorseNo] = new Texture2D(TexNose.width, TexNose.height, TextureFormat.RGB24, false);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], TexNose, 0, 0);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], TexShort, 0, TexNose.height / 2);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], TexNumber, 0, TexNose.height / 2);
		TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], TexMosaic, 0, 0);
		TexHorseHair[lHorseNo] = (Texture2D)Resources.Load("HorseHair" + RunV.gRacHORHair[lHorseNo]);
		TexNose = null;
		TexShort = null;
		TexNumber = null;
		TexMosaic = null;
		for (lTextureCount = 1; lTextureCount <= 5; lTextureCount++) {
			TexHorse_Shadow[lTextureCount] = (Texture2D)Resources.Load("Horse_Shadow" + lTextureCount);
		}
	}
	
	/// <summary>
	/// Layers the jockey texture the same way as Prepare_HorseTexture. ShirtBG sets the size, the
	/// body goes at half height, the cap at the origin and the sleeve at x 18. The resource numbers
	/// come from gRacUserBody, gRacUserCap and gRacUserSleeve.
	/// </summary>
	public virtual void Prepare_JockeyTexture(int lHorseNo) {
		Texture2D TexTemp = null;
		Texture2D TexBody = null;
		Texture2D TexHat = null;
		Texture2D TexHand = null;
		TexTemp = (Texture2D)Resources.Load("ShirtBG");
		TexBody = (Texture2D)Resources.Load("Body" + RunV.gRacUserBody[lHorseNo]);
		TexHat = (Texture2D)Resources.Load("Cap" + RunV.gRacUserCap[lHorseNo]);
		TexHand = (Texture2D)Resources.Load("Sleeve" + RunV.gRacUserSleeve[lHorseNo]);
		TexJockey[lHorseNo] = new Texture2D(TexTemp.width, TexTemp.height, TextureFormat.RGB24, false);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], TexTemp, 0, 0);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], TexBody, 0, TexTemp.height / 2);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], TexHat, 0, 0);
		TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], TexHand, 18, 0);
		TexTemp = null;
		TexBody = null;
		TexHat = null;
		TexHand = null;
	}
	
	public virtual void Prepare_Lugger() {
		GameObject TempObj = null;
		TempObj = GameObject.Find("Lugger_W_RA01");
		// The source is renamed first so the Lugger_W_RA01 search below cannot match the source
		// itself. Every other object with these names then shares the source's material instance.
		TempObj.name = "Lugger_W_RA01_Source";
		SharedMaterialSameName(TempObj, "Lugger_W_RA01", null);
		SharedMaterialSameName(TempObj, "Lugger_W_RB01", null);
		SharedMaterialSameName(TempObj, "Lugger_W_RACorner", null);
		SharedMaterialSameName(TempObj, "Lugger_W_RC01", null);
		SharedMaterialSameName(TempObj, "Lugger_W_RD01", null);
		SharedMaterialSameName(TempObj, "Lugger_W_S01", null);
		SharedMaterialSameName(TempObj, "Lugger_W_Sand_01", null);
		SharedMaterialSameName(TempObj, "Lugger_WinPoint_Grass", null);
		SharedMaterialSameName(TempObj, "Lugger_WinPoint_Sand", null);
		TempObj = null;
		
		ObjLugger_W_Race1000 = GameObject.Find("Lugger_W_Race1000");
		ObjLugger_W_Race1800 = GameObject.Find("Lugger_W_Race1800");
		// At most one distance marker is shown per race: the 1000 object for 1000, the 1800 object
		// for 1600 or 1800, and neither for any other distance.
		if (RunV.gRacDistance == 1000) ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = true; else ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = false;
		if (RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800) ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = true; else ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = false;
		// The fields are cleared after use, so they hold null outside this method.
		ObjLugger_W_Race1000 = null;
		ObjLugger_W_Race1800 = null;
	}
	
	public virtual void Prepare_GateDoor() {
	}
	
	public virtual void Prepare_Building() {
		GameObject TempObj = null;
		TempObj = GameObject.Find("WinPointObj_A");
		// Same pattern as Prepare_Lugger: the _Source suffix keeps each source out of the searches
		// for its own name.
		TempObj.name = "WinPointObj_A_Source";
		SharedMaterialSameName(TempObj, "WinPointObj_A", null);
		SharedMaterialSameName(TempObj, "WinPointOBJ_BFlower", null);
		TempObj = null;
		
		TempObj = GameObject.Find("SPGrasswall01");
		TempObj.name = "SPGrasswall01_Source";
		SharedMaterialSameName(TempObj, "SPGrasswall01", null);
		TempObj = null;
		
		// TV05 serves as the source without being renamed, since neither search below uses its
		// name. gTV6Object is stored before the TV06 search renames objects of that name, so the
		// field keeps its reference even though the name changes.
		RunV.gTV5Object = GameObject.Find("TV05");
		RunV.gTV6Object = GameObject.Find("TV06");
		SharedMaterialSameName(RunV.gTV5Object, "TV06", null);
		SharedMaterialSameName(RunV.gTV5Object, "TV07", null);
		TempObj = null;
		
		TempObj = GameObject.Find("Box3583");
		TempObj.name = "Box3583_Source";
		SharedMaterialSameName(TempObj, "Box3582", null);
		SharedMaterialSameName(TempObj, "Box3584", null);
		TempObj = null;
	}                
	
	public virtual void Prepare_Land() {
		GameObject TempObj = null;
		int lTrackNo = 0;
		TempObj = GameObject.Find("Track_Grass01");
		TempObj.name = "Track_Grass01_Source";
		// Each track set has a source numbered 01 and shares its material with parts 02 up to the
		// loop bound: 38 for grass, 14 for rotated grass, 14 for land and 20 for rotated land.
		for (lTrackNo = 2; lTrackNo <= 38; lTrackNo++) SharedMaterialSameName(TempObj, "Track_Grass" + PubF.Right("0" + lTrackNo, 2), null);
		TempObj = GameObject.Find("Track_Grass_Rotat01");
		TempObj.name = "Track_Grass_Rotat01_Source";
		for (lTrackNo = 2; lTrackNo <= 14; lTrackNo++) SharedMaterialSameName(TempObj, "Track_Grass_Rotat" + PubF.Right("0" + lTrackNo, 2), null);
		TempObj = GameObject.Find("Track_Land01");
		TempObj.name = "Track_Land01_Source";
		for (lTrackNo = 2; lTrackNo <= 14; lTrackNo++) SharedMaterialSameName(TempObj, "Track_Land" + PubF.Right("0" + lTrackNo, 2), null);
		TempObj = GameObject.Find("Track_Land_Rotat01");
		TempObj.name = "Track_Land_Rotat01_Source";
		for (lTrackNo = 2; lTrackNo <= 20; lTrackNo++) SharedMaterialSameName(TempObj, "Track_Land_Rotat" + PubF.Right("0" + lTrackNo, 2), null);
		TempObj = null;
	}
	
	/// <summary>
	/// With a name, it repeatedly finds an object of that name and renames it lName_SM1, lName_SM2
	/// and so on, so the next Find cannot return it again. It also sets that object's shared
	/// material to the source's material. The loop ends when Find returns null, so zero matches is
	/// fine. With an empty name it handles only lTargetObj and appends _SM. A source still named
	/// lName would be matched too, which is why callers rename sources first.
	/// </summary>
	public virtual void SharedMaterialSameName(GameObject lSourceObj, string lName, GameObject lTargetObj) {
		int lCount = 0;
		if (lName != string.Empty) {
			GameObject TempObj = null;
			for (lCount = 1; ; lCount++) {
				TempObj = GameObject.Find(lName);
				if (TempObj == null) break;
				TempObj.name = lName + "_SM" + lCount;
				TempObj.GetComponent<Renderer>().sharedMaterial = lSourceObj.GetComponent<Renderer>().material;
			}
			TempObj = null;
		} else {
			lTargetObj.name = lTargetObj.name + "_SM";
			lTargetObj.GetComponent<Renderer>().sharedMaterial = lSourceObj.GetComponent<Renderer>().material;
		}
	}
	
	/// <summary>
	/// Resets race flags and prepares each horse. It reads gRacDistance, gRacWeather and gRacClass,
	/// so these must be set beforehand.
	/// </summary>
	public static void StartRun() {
		int i = 0;
		
		RunV.gRacGroup = 0;
		RunV.gRacType = 1;
		RunV.gRacTestMode = 1;
		RunV.gFinishWait18 = false;
		RunV.gRacFastRecord = 0;
		RunV.gRacGroup = 0;
		RunV.gRacUserControlHorse = 0;
		RunV.gRacControlView = false;
		// The time limit depends on distance and weather. Later it ends the race for horses that
		// have not finished (lEndState 2).
		RunV.gRacLastTime = RunF.getRacLastTime(RunV.gRacDistance, RunV.gRacWeather);
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			// Horse i gets stand number i.
			RunV.gRacRunStandNo[i] = i;
			RunF.getComputerHorse(i, RunV.gRacClass, (int) RunV.gRacDistance);
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) RunV.gHorseAnimationFirstTime[i] = true;
		// Runs in its own loop, after every horse has been through getComputerHorse and had its
		// animation flag set.
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) RunF.CalHorseRunningValue(i);
	}
	
	public virtual void StartCalRunning() {
		//Adjust the Remaining Distance of each horse during the 1/100 second.
		int lEndState = 0;
		int lFinishedCount = 0;
		int lNextRank = 0;
		int i = 0;
		int i2 = 0;
		int lFinisher = 0;
		int pp = 0;
		float lRemainHor;
		float lMargin;
		long lTimePastLine;
		bool lSpecialCase;
		
		// Three outcomes decide this tick. lEndState 1 means the horse ranked last has run 20 m
		// past the finish (distances are held in hundredths, so 1000 m is 100000 and the cut-off
		// is 102000). lEndState 2 means at least three horses are ranked and some horse's time is
		// over gRacLastTime. Otherwise lEndState stays 0 and the horses keep running.
		if (RunV.gRacRunHor[RunV.gRacRunResult[RunV.gNoofRacingHorse]] > (RunV.gRacDistance + 20f) * 100) lEndState = 1; else if (RunV.gRacRunResult[3] > 0) { for (i = 1; i <= RunV.gNoofRacingHorse; i++) if (RunV.gRacRunTime[i] > RunV.gRacLastTime) { lEndState = 2; break; } }
		//Calculate Position of Each Horse if the horse has not finish yet
		if (lEndState == 0) {
			for (i2 = 1; i2 <= RunV.gNoofRacingHorse; i2++) {
				// While the gate delay is positive the horse does not move but its time still
				// runs. At 7 per tick, a delay of 350 lasts 50 ticks.
				if (RunV.gRacRunGateDelay[i2] > 0) {
					RunV.gRacRunGateDelay[i2] -= 7;//350 milli -> 0.7 Milli second, for 1 /100 / 1 -> 1/70 second (horse run)
					if (!RunV.gRacRunFinish[i2]) { //if not finish, then calculate time here.
						RunF.CalRacTime(i2);
						RunV.gRacRunTime[i2] += RunV.gRacTimeFlag;
					}
				} else {
					// The old position is saved before getHorsePosition moves the horse, so this
					// tick's movement can be measured for interpolation.
					RunV.gRacRunTempHor[i2] = RunV.gRacRunHor[i2];
					getHorsePosition(i2);
					//Only calculate those who have not finish yet
					if (!RunV.gRacRunFinish[i2]) {
						//Check whether he has finished
						RunF.CalRacTime(i2);
						RunV.gRacRunTime[i2] += RunV.gRacTimeFlag; //Time Flag refresh and calculated every 1/10 Second
						if (RunV.gRacRunHor[i2] >= RunV.gRacDistance * 100) {
							RunV.gRacUserAction[i2] = string.Empty;
							RunV.gRacUserActionPrev[i2] = string.Empty;
							lFinishedCount +=1;
							RunV.gRacRunTempResult[lFinishedCount] = i2;
							if (RunV.gRacRunHor[i2] - RunV.gRacRunTempHor[i2] > 0) lTimePastLine = (long) Mathf.Floor((RunV.gRacRunHor[i2] - RunV.gRacDistance * 100) / (RunV.gRacRunHor[i2] - RunV.gRacRunTempHor[i2]) * RunV.gRacTimeFlag);
							else lTimePastLine = 0;
							RunV.gRacRunTempDiffTime[i2] = lTimePastLine;//For Parallel Comparison
							RunV.gRacRunTempActTime[i2] = RunV.gRacRunTime[i2] - lTimePastLine;
						}
					}
				}//gRacRunGateDelay = 0
			}
		//Calculate if someone finishes the race
			if (lFinishedCount > 0) {
				// Horses that crossed this tick are ranked one at a time. Each pass takes the
				// lowest crossing time among slots still holding a horse, and the earlier slot
				// wins on equal times. It then clears that slot and sets i to 0, so the scan
				// restarts from slot 1. The loop ends once every slot is 0.
				for (i = 1; i <= lFinishedCount; i++) {
					if (RunV.gRacRunTempResult[i] > 0) {
						for (i2 = 2; i2 <= lFinishedCount; i2++) if (RunV.gRacRunTempResult[i2] > 0 && RunV.gRacRunTempActTime[RunV.gRacRunTempResult[i2]] < RunV.gRacRunTempActTime[RunV.gRacRunTempResult[i]]) i = i2;
						lFinisher = RunV.gRacRunTempResult[i];//the Final Rank Horse Temporary variable for comparison
						RunV.gRacRunTempResult[i] = 0;
						lSpecialCase = false;
						// A tie means another still-unranked horse that crossed this tick with the
						// same crossing time.
						for (i2 = 1; i2 <= lFinishedCount; i2++) if (i != i2 && RunV.gRacRunTempResult[i2] > 0 && RunV.gRacRunTempActTime[RunV.gRacRunTempResult[i2]] == RunV.gRacRunTempActTime[lFinisher]) { lSpecialCase = true; break; }
						lMargin = -110;
						// An exact tie in crossing time gives a margin of 0 and skips the gap search.
						if (lSpecialCase) lMargin = 0; else {
							// Horses that crossed in this same tick but are not yet ranked still
							// have gRacRunFinish false, so they take part in this search.
							for (i2 = 1; i2 <= RunV.gNoofRacingHorse; i2++) {
								 //Position Calculation 
								if (lFinisher != i2 && !RunV.gRacRunFinish[i2]) {
									// This winds horse i2 back by the share of the tick that
									// lFinisher spent past the line. It gives where i2 stood at the
									// moment lFinisher finished. For example, if lFinisher's diff
									// time is half of gRacTimeFlag and i2 moved 400 this tick, i2 is
									// taken 200 back.
									lRemainHor = RunV.gRacRunHor[i2] - Mathf.Floor(RunV.gRacRunTempDiffTime[lFinisher] / RunV.gRacTimeFlag * (RunV.gRacRunHor[i2] - RunV.gRacRunTempHor[i2]));
									if (lRemainHor < RunV.gRacDistance * 100) {
										// lMargin keeps the smallest gap to the line among horses
										// still running. That is the margin of lFinisher over the next
										// horse. The value -110 means no horse has been measured
										// yet.
										if (lMargin == -110 || lMargin > RunV.gRacDistance * 100 - lRemainHor) lMargin = RunV.gRacDistance * 100 - lRemainHor;
									} else lMargin = 1; //The Same goes to the next test, so No Change occured at all
								}
							}
						}
						// gRacTempResult counts ranks given so far. The finisher's time becomes
						// its crossing time, and marking it finished makes later passes and ticks
						// skip it.
						RunV.gRacTempResult += 1;
						RunV.gRacRunResult[RunV.gRacTempResult] = lFinisher;
						RunV.gRacRunTime[lFinisher] = RunV.gRacRunTempActTime[lFinisher];
						RunV.gRacRunFinish[lFinisher] = true;
						// No margin is written when no running horse was measured, as for the last
						// horse.
						if (lMargin != -110) RunV.gRacRunWinDistance[lFinisher] = (long) lMargin;
						i = 0;
					}//end of if TempResult > 0
				}// end of loop for gTempResult
			}
		} else {
			if (lEndState == 2) {
        		// One forward pass: whenever a horse is timed faster than the horse ranked above
        		// it, its time becomes that horse's time plus 1. Because the pass runs in order, a
        		// bump can carry on down the ranks. Equal times are left for the tie rules below.
        		for (pp = 1; pp <= RunV.gNoofRacingHorse - 1; pp++) if (RunV.gRacRunResult[pp] > 0 && RunV.gRacRunResult[pp + 1] > 0 && RunV.gRacRunTime[RunV.gRacRunResult[pp]] > RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
        		// lNextRank is the first empty rank. If every rank is already filled it stays 0.
        		for (pp = 1; pp <= RunV.gNoofRacingHorse; pp++) if (RunV.gRacRunResult[pp] == 0) { lNextRank = pp; break; }
        		for (pp = 1; pp <= RunV.gNoofRacingHorse; pp++) {
	            	if (!RunV.gRacRunFinish[pp]) {
	    	        	RunV.gRacRunResult[lNextRank] = pp;
	                	// Horses that had not finished are appended in index order after the
	                	// ranked ones. Adding lNextRank to their time keeps their times rising with
	                	// rank. The horse ranked just before each one is given margin 9999.
	                	RunV.gRacRunTime[pp] = RunV.gRacRunTime[pp] + lNextRank;
	                	RunV.gRacRunWinDistance[RunV.gRacRunResult[lNextRank - 1]] = 9999;
	                	RunV.gRacRunFinish[pp] = true;
	                	lNextRank += 1;
	            	}
	        	}
			}
			// The tie rules run for both end states. A three-way tie for first pushes the third
			// horse 1 later and gives the second a margin of 1. From rank 3 on, each horse that is
			// not strictly ahead of the next pushes that horse to its own time plus 1 and takes
			// margin 1, stopping at the first gap. Example: 5000, 5000, 5000, 5001 becomes 5000,
			// 5000, 5001, 5002.
			if (RunV.gRacRunTime[RunV.gRacRunResult[1]] == RunV.gRacRunTime[RunV.gRacRunResult[2]] && RunV.gRacRunTime[RunV.gRacRunResult[2]] == RunV.gRacRunTime[RunV.gRacRunResult[3]]) {
				RunV.gRacRunTime[RunV.gRacRunResult[3]] += 1;
				RunV.gRacRunWinDistance[RunV.gRacRunResult[2]] = 1;
				for (pp = 3; pp <= RunV.gNoofRacingHorse - 1; pp++) {
					if (RunV.gRacRunTime[RunV.gRacRunResult[pp]] >= RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) {
						RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
           				RunV.gRacRunWinDistance[RunV.gRacRunResult[pp]] = 1;
					} else { break; }
				}
			}
			//Third & frouth
			if (RunV.gRacRunTime[RunV.gRacRunResult[2]] == RunV.gRacRunTime[RunV.gRacRunResult[3]] && RunV.gRacRunTime[RunV.gRacRunResult[3]] == RunV.gRacRunTime[RunV.gRacRunResult[4]]) {
    	  		// The same push-and-cascade rule, for a three-way tie at ranks 2 to 4. The blocks
    	  		// below read rank 5, so they expect at least five horses.
    	  		RunV.gRacRunTime[RunV.gRacRunResult[4]] += 1;
      			RunV.gRacRunWinDistance[RunV.gRacRunResult[3]] = 1;
        		for (pp = 4; pp <= RunV.gNoofRacingHorse - 1; pp++) {
            		if (RunV.gRacRunTime[RunV.gRacRunResult[pp]] >= RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) {
                		RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
                		RunV.gRacRunWinDistance[RunV.gRacRunResult[pp]] = 1;
            		} else { break; }
        		}
    		}
    		//The remaining
    		if (RunV.gRacRunTime[RunV.gRacRunResult[3]] == RunV.gRacRunTime[RunV.gRacRunResult[4]]) {
            	// A two-way tie at ranks 3 and 4 is split the same way.
            	RunV.gRacRunTime[RunV.gRacRunResult[4]] += 1;
            	RunV.gRacRunWinDistance[RunV.gRacRunResult[3]] = 1;
            	for (pp = 4; pp <= RunV.gNoofRacingHorse - 1; pp++) {
                	if (RunV.gRacRunTime[RunV.gRacRunResult[pp]] >= RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) {
                    	RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
                    	RunV.gRacRunWinDistance[RunV.gRacRunResult[pp]] = 1;
                	} else { break; }
            	}
        	}
        	if (RunV.gRacRunTime[RunV.gRacRunResult[4]] == RunV.gRacRunTime[RunV.gRacRunResult[5]]) {
           		// The same split for ranks 4 and 5, cascading from rank 5.
           		RunV.gRacRunTime[RunV.gRacRunResult[5]] += 1;
            	RunV.gRacRunWinDistance[RunV.gRacRunResult[4]] = 1;
            	for (pp = 5; pp <= RunV.gNoofRacingHorse - 1; pp++) {
                	if (RunV.gRacRunTime[RunV.gRacRunResult[pp]] >= RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) {
                    	RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
                    	RunV.gRacRunWinDistance[RunV.gRacRunResult[pp]] = 1;
                	} else { break; }
            	}
        	}
        	//Group Race Case
        	if (RunV.gRacGroup > 0 && RunV.gRacRunTime[RunV.gRacRunResult[1]] == RunV.gRacRunTime[RunV.gRacRunResult[2]]) {
            	// A tie for first is split only in group races, where gRacGroup is above 0;
            	// StartRun sets gRacGroup to 0.
            	RunV.gRacRunTime[RunV.gRacRunResult[2]]+=1;
             	RunV.gRacRunWinDistance[RunV.gRacRunResult[1]] = 1;
             	for (pp = 2; pp <= RunV.gNoofRacingHorse - 1; pp++) {
                	if (RunV.gRacRunTime[RunV.gRacRunResult[pp]] >= RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]]) {
                    	RunV.gRacRunTime[RunV.gRacRunResult[pp + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[pp]] + 1;
                    	RunV.gRacRunWinDistance[RunV.gRacRunResult[pp]] = 1;
                	} else { break; }
             	}
        	}
			// Both end states reach this line; ticks with lEndState 0 never change gRacStatus.
			RunV.gRacStatus = 9;
		}
	}
}
