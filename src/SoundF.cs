/*
 * Drives the race's background sounds and a spoken race commentary built from recorded clips.
 * Prepare_AudioChannel adds four audio sources to the scene's AudioChannel object, and the two
 * Prepare methods load clips from Resources. Prepare_Speaker also draws this race's random clip
 * variants and the order codes that say whether a horse-number clip goes before or after each
 * line. SpeakerControl is a state machine that advances at most one stage per call, with gSpeakNo
 * naming the current line and gSpeaking telling whether that line is playing or its start
 * condition is still being tested. Each line goes through SpeakerSound, which chains up to two
 * clips on channel 3 using the shared gisSpeaking and gisSpeakingNo flags, and SoundPlay does the
 * playback subject to the two stop flags.
 */
using UnityEngine;

using System;

using System.Runtime.CompilerServices;

/// <summary>
/// Every field and method is static, so all callers share one set of audio sources, clips and
/// commentary progress, whatever instance of the component exists.
/// </summary>
[System.Serializable]
public class SoundF : MonoBehaviour
{
	/// <summary>
	/// Set once the stand-open sound has been played after RunV.gGateOpen turns true; while it
	/// stays true, SpeakerControl does not play that sound again.
	/// </summary>
	public static bool gGateOpenSound;
	/// <summary>
	/// When 1, SoundPlay refuses to start anything on channel 3, the commentary channel; other
	/// channels ignore it.
	/// </summary>
	public static int gStopSpeaker;
	/// <summary>
	/// True while the line numbered by gSpeakNo is being played; false while SpeakerControl waits
	/// for that line's start condition.
	/// </summary>
	public static bool gSpeaking;

	/// <summary>
	/// Current step of the commentary state machine. Plain numbers are lines in race order; numbers
	/// such as 301, 601 or 2201 are branches chosen by step 3, 6 or 22. No case in either switch
	/// handles 31, so the commentary stops there.
	/// </summary>
	public static int gSpeakNo;

	/// <summary>
	/// Stage flags used by SpeakerSound for the two clips of a line; each marks that one of the
	/// clips has been started, and both go back to false when the line is reported done.
	/// </summary>
	public static bool gisSpeaking;
	public static bool gisSpeakingNo;

	/// <summary>
	/// Order codes read by SpeakerSound: F codes play a horse-number clip from SPKFrontNo_n first,
	/// B codes play the line first and then SPKBackNo_n, A1 plays the two-horse clip first and C1
	/// after the line, and an empty code plays the line alone. The digit selects the number clip
	/// set.
	/// </summary>
	public static string gStartSlowHorseFB;
	public static string gFirst200FB;
	public static string gSeeFrontLeadFB;

	/// <summary>
	/// Variant index into SPKNearHorse, redrawn by RandNearHorseNo so it never repeats its previous
	/// value; gSpeakNearFB holds the matching order code.
	/// </summary>
	public static int gSpeakNearRndNo;
	public static string gSpeakNearFB;

	/// <summary>
	/// Set to fixed values 1 and B1 by RandNearHorseNo on every call.
	/// </summary>
	public static int gSpeakNearInSideRndNo;
	public static string gSpeakNearInSideFB;

	public static int gSpeakNearOutSideRndNo;
	public static string gSpeakNearOutSideFB;

	/// <summary>
	/// Variant indices into SPK1BodyHorse, SPK2BodyHorse, SPK3BodyHorse and SPKBackHorse with their
	/// order codes, all redrawn together by RandNearHorseNo.
	/// </summary>
	public static int gSpeak1BodyRndNo;
	public static string gSpeak1BodyFB;

	public static int gSpeak2BodyRndNo;
	public static string gSpeak2BodyFB;

	public static int gSpeak3BodyRndNo;
	public static string gSpeak3BodyFB;

	public static int gBackHorseRndNo;
	public static string gBackHorseFB;

	/// <summary>
	/// Order codes for the finish lines and the lines at the last 400, drawn in Prepare_Speaker to
	/// match the clip variant picked there.
	/// </summary>
	public static string gFinishWinFB;
	public static string gFinishWinPhotoFB;
	public static string gFinishSecondFB;
	public static string gFinishSecondPhotoFB;
	public static string gFinishThirdFB;
	public static string g400FirstFB;
	public static string g400SecondFB;
	public static string g400ThirdFB;
	public static string g400FourthFB;
	public static string g400FifthFB;



	/// <summary>
	/// Indexed 1 to 3 in speaking order for the lines at 200: the order code, the horse number to
	/// name, and the lane rank (1 inside, 2 center, 3 outside) set when step 18 starts. Index 0 is
	/// not used.
	/// </summary>
	public static string[] g200SideFB = new string[4];
	public static int[] g200SpeakNo = new int[4];
	public static int[] g200SpeakPos = new int[4];
	/// <summary>
	/// Filled by SortHorArr from index 1: the horse RunF.FindHorsePos gives for each index, and
	/// that horse's gRacRunHor as an int. Sized from RunV.gNoofRacingHorse when the class is first
	/// used; SpeakerControl reads indices 1 to 6, so the arrays need at least seven slots.
	/// </summary>
	public static int[] lSortHorNo = new int[RunV.gNoofRacingHorse + 1];
	public static int[] lSortHorDistance = new int[RunV.gNoofRacingHorse + 1];
	/// <summary>
	/// Set by Prepare_Speaker from the SPK50Run2 variant; at step 22, 1 makes that line name the
	/// first horse and 2 the second.
	/// </summary>
	public static int g50RunFlag;

	/// <summary>
	/// The object carrying the sources and the four sources themselves; channel 3 carries the
	/// commentary and channel 0 the stand-open sound. The sources stay null until
	/// Prepare_AudioChannel runs.
	/// </summary>
	public static GameObject AudioChannel;
	public static AudioSource[] AudSource = new AudioSource[4];

	/// <summary>
	/// gSoundOpen, together with RunV.gLang being 2, gates both the loading of commentary in
	/// Prepare_Speaker and its playback in SpeakerControl. gStopSound 1 blocks every channel except
	/// 3 in SoundPlay.
	/// </summary>
	public static bool gSoundOpen;
	public static int gStopSound;

	/// <summary>
	/// Background and betting clips loaded by the two Prepare methods; Resources.Load returns null
	/// for a name it cannot find, leaving the field null.
	/// </summary>
	public static AudioClip AudHorseRun;
	public static AudioClip AudRacingStart;
	public static AudioClip AudStandOpen;
	public static AudioClip AudRunningBG1;
	public static AudioClip AudRunningBG2;
	public static AudioClip AudRunningBG3;
	public static AudioClip AudPeople1;
	public static AudioClip AudPeople4;
	public static AudioClip AudBETSelect;
	public static AudioClip AudBETCoin;
	public static AudioClip AudBETCancel;
	public static AudioClip AudUpPer;

	/// <summary>
	/// Commentary clips. Array slot 0 is never loaded: slots are filled from 1 so a horse number or
	/// variant number can index them directly.
	/// </summary>
	public static AudioClip SPKWaitOpenGate;
	public static AudioClip SPKOpenGate;
	public static AudioClip SPKFirst200;
	public static AudioClip SPKFirst200Avg;
	public static AudioClip SPKStartSlowHorse;
	public static AudioClip SPKSeeFront;
	public static AudioClip SPKSeeFrontLead;
	public static AudioClip[] SPKNearHorse = new AudioClip[4];
	public static AudioClip[] SPKNearInSideHorse = new AudioClip[2];
	public static AudioClip[] SPKNearOutSideHorse = new AudioClip[2];
	public static AudioClip[] SPK1BodyHorse = new AudioClip[5];
	public static AudioClip[] SPK2BodyHorse = new AudioClip[5];
	public static AudioClip[] SPK3BodyHorse = new AudioClip[4];
	public static AudioClip[] SPKBackHorse = new AudioClip[4];
	public static AudioClip[] SPKTooSlowHorse = new AudioClip[3];
	public static AudioClip SPKLast400;
	public static AudioClip SPK400First;
	public static AudioClip SPK400Second;
	public static AudioClip SPK400Third;
	public static AudioClip SPK400Fourth;
	public static AudioClip SPK400Fifth;
	/// <summary>
	/// Only slots 3 to 10 are loaded; step 10 picks one from the spread between the first and sixth
	/// horse.
	/// </summary>
	public static AudioClip[] SPKHorseDistance = new AudioClip[11];
	public static AudioClip SPKLast200;
	public static AudioClip SPK200OutSide;
	public static AudioClip SPK200Center;
	public static AudioClip SPK200InSide;
	public static AudioClip SPKLast50;
	public static AudioClip SPK50Run1;
	public static AudioClip SPK50Run2;
	public static AudioClip SPKFinish;
	public static AudioClip SPKFinishWin;
	public static AudioClip SPKFinishWinPhoto;
	public static AudioClip SPKFinishSecond;
	public static AudioClip SPKFinishSecondPhoto;
	public static AudioClip SPKFinishThird;
	/// <summary>
	/// One array per order-code digit, F1 to F7, with slots 1 to 6 indexed by horse number.
	/// </summary>
	public static AudioClip[] SPKFrontNo_1 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_2 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_3 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_4 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_5 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_6 = new AudioClip[7];
	public static AudioClip[] SPKFrontNo_7 = new AudioClip[7];
	/// <summary>
	/// Number clips for codes B1 to B3, also indexed by horse number in slots 1 to 6.
	/// </summary>
	public static AudioClip[] SPKBackNo_1 = new AudioClip[7];
	public static AudioClip[] SPKBackNo_2 = new AudioClip[7];
	public static AudioClip[] SPKBackNo_3 = new AudioClip[7];
	/// <summary>
	/// Two-horse clips, loaded only where the first index is smaller than the second; SpeakerSound
	/// sorts each pair so it reads that half.
	/// </summary>
	public static AudioClip[,] SPKFront2No1 = new AudioClip[7, 7];

	/// <summary>
	/// Must run before any SoundPlay call, since the sources are null until then. GameObject.Find
	/// returns null when no active object is named AudioChannel, and AddComponent would then throw.
	/// Calling it again adds four more sources and overwrites the array with the new ones.
	/// </summary>
	public static void Prepare_AudioChannel()
	{
		AudioChannel = UnityEngine.GameObject.Find("AudioChannel");
		for(int lSPKCounter=0; lSPKCounter < AudSource.Length; lSPKCounter++)
		{
			AudSource[lSPKCounter] = (UnityEngine.AudioSource)AudioChannel.AddComponent(typeof(UnityEngine.AudioSource));
		}
	}
	
	/// <summary>
	/// Loads the betting sounds into their fields; nothing here plays them.
	/// </summary>
	public static void Prepare_PubSound()
	{
		AudBETSelect = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BETSelect",typeof(UnityEngine.AudioClip));
		AudBETCoin = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BETCoin",typeof(UnityEngine.AudioClip));
		AudBETCancel = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BETCancel",typeof(UnityEngine.AudioClip));
		AudUpPer = (UnityEngine.AudioClip)UnityEngine.Resources.Load("tran_coin",typeof(UnityEngine.AudioClip));
	}
	
	/// <summary>
	/// Loads the background clips in every case, then, only for gLang 2 with sound open, draws this
	/// race's commentary variants and loads them. It also copies BetF.gFirstHorseNo,
	/// BetF.gSecondHorseNo and RunV.gRacRunAIWinner[3] into g200SpeakNo, so those must already hold
	/// this race's horses when it runs.
	/// </summary>
	public static void Prepare_Speaker()
	{
		AudHorseRun = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Horse1",typeof(UnityEngine.AudioClip));
		AudRacingStart = (UnityEngine.AudioClip)UnityEngine.Resources.Load("RacingStart",typeof(UnityEngine.AudioClip));
		AudStandOpen = (UnityEngine.AudioClip)UnityEngine.Resources.Load("StandOpen",typeof(UnityEngine.AudioClip));
		AudRunningBG1 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("RunningBG1",typeof(UnityEngine.AudioClip));
		AudRunningBG2 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("RunningBG2",typeof(UnityEngine.AudioClip));
		AudRunningBG3 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("RunningBG3",typeof(UnityEngine.AudioClip));
		AudPeople1 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("People1",typeof(UnityEngine.AudioClip));
		AudPeople4 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("People4",typeof(UnityEngine.AudioClip));
		
		// Every commentary clip depends on this check; when it fails, the SPK fields keep whatever
		// they held before, which is null on a first run.
		if(RunV.gLang == 2 && gSoundOpen)
		{
			int lRan;
			
			// Each draw is Floor(Random.value*n)+1 with the result appended to the clip name; for
			// example value 0.6 with n = 4 gives Floor(2.4)+1 = 3, loading WaitOpenGate3.
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPKWaitOpenGate = (UnityEngine.AudioClip)UnityEngine.Resources.Load("WaitOpenGate"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKOpenGate = (UnityEngine.AudioClip)UnityEngine.Resources.Load("OpenGate"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKFirst200 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("First200_"+lRan,typeof(UnityEngine.AudioClip));
			// First200 variants 1 and 2 say the horse number after the line, while variant 3 says
			// it before.
			switch(lRan)
			{
				case 1:
				case 2:
					gFirst200FB = "B1";
					break;
				case 3:
					gFirst200FB = "F1";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1;
			SPKFirst200Avg = (UnityEngine.AudioClip)UnityEngine.Resources.Load("First200Avg_"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKStartSlowHorse = (UnityEngine.AudioClip)UnityEngine.Resources.Load("StartSlowHorse_"+lRan,typeof(UnityEngine.AudioClip));
			// Same split for the slow-start line: variants 1 and 2 put the number after, variant 3
			// before.
			switch(lRan)
			{
				case 1:
				case 2:
					gStartSlowHorseFB = "B1";
					break;
				case 3:
					gStartSlowHorseFB = "F1";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1;
			SPKSeeFront = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SeeFront_"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1;
			SPKSeeFrontLead = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SeeFrontLead_"+lRan,typeof(UnityEngine.AudioClip));
			// Both SeeFrontLead variants put the leader's number first.
			gSeeFrontLeadFB = "F1";
			
			// Each of these sets loads all its variants up front, because RandNearHorseNo redraws
			// the variant before every gap line during the race.
			SPKNearHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("NearHorse_1",typeof(UnityEngine.AudioClip));
			SPKNearHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("NearHorse_2",typeof(UnityEngine.AudioClip));
			SPKNearHorse[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("NearHorse_3",typeof(UnityEngine.AudioClip));
			
			SPKNearInSideHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("NearInSideHorse_1",typeof(UnityEngine.AudioClip));
			
			SPKNearOutSideHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("NearOutSideHorse_1",typeof(UnityEngine.AudioClip));
			
			SPK1BodyHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("1BodyHorse_1",typeof(UnityEngine.AudioClip));
			SPK1BodyHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("1BodyHorse_2",typeof(UnityEngine.AudioClip));
			SPK1BodyHorse[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("1BodyHorse_3",typeof(UnityEngine.AudioClip));
			SPK1BodyHorse[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("1BodyHorse_4",typeof(UnityEngine.AudioClip));
			
			SPK2BodyHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("2BodyHorse_1",typeof(UnityEngine.AudioClip));
			SPK2BodyHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("2BodyHorse_2",typeof(UnityEngine.AudioClip));
			SPK2BodyHorse[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("2BodyHorse_3",typeof(UnityEngine.AudioClip));	
			SPK2BodyHorse[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("2BodyHorse_4",typeof(UnityEngine.AudioClip));
			
			SPK3BodyHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("3BodyHorse_1",typeof(UnityEngine.AudioClip));
			SPK3BodyHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("3BodyHorse_2",typeof(UnityEngine.AudioClip));
			SPK3BodyHorse[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("3BodyHorse_3",typeof(UnityEngine.AudioClip));
			
			SPKBackHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackHorse_1",typeof(UnityEngine.AudioClip));
			SPKBackHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackHorse_2",typeof(UnityEngine.AudioClip));
			SPKBackHorse[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackHorse_3",typeof(UnityEngine.AudioClip));
			
			SPKTooSlowHorse[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("TooSlowHorse_1",typeof(UnityEngine.AudioClip));
			SPKTooSlowHorse[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("TooSlowHorse_2",typeof(UnityEngine.AudioClip));
			
			// One of two distance clip sets is drawn for the whole race; either one fills slots 3
			// to 10.
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1;
			if(lRan == 1)
			{
				SPKHorseDistance[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_3",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_4",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_5",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_6",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[7] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_7",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[8] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_8",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[9] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_9",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[10] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_1_10",typeof(UnityEngine.AudioClip));
			}
			else
			{
				SPKHorseDistance[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_3",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_4",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_5",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_6",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[7] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_7",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[8] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_8",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[9] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_9",typeof(UnityEngine.AudioClip));
				SPKHorseDistance[10] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("HorseDistance_2_10",typeof(UnityEngine.AudioClip));
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPKLast400 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Last400_"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*5)+1;
			SPK400First = (UnityEngine.AudioClip)UnityEngine.Resources.Load("400First_"+lRan,typeof(UnityEngine.AudioClip));
			// Only variant 3 puts the leader's number after the line, using the B3 set; the other
			// variants name it first with F7.
			switch(lRan)
			{
				case 1:
				case 2:
				case 4:
				case 5:
					g400FirstFB = "F7";
					break;
				case 3:
					g400FirstFB = "B3";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPK400Second = (UnityEngine.AudioClip)UnityEngine.Resources.Load("400Second_"+lRan,typeof(UnityEngine.AudioClip));
			// For example value 0.3 gives Floor(0.6)+2 = 2, so the code is F2; a float that holds
			// a whole number concatenates without a decimal part.
			g400SecondFB = "F"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+2);
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*5)+1;
			SPK400Third = (UnityEngine.AudioClip)UnityEngine.Resources.Load("400Third_"+lRan,typeof(UnityEngine.AudioClip));
			g400ThirdFB = "F7";
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPK400Fourth = (UnityEngine.AudioClip)UnityEngine.Resources.Load("400Fourth_"+lRan,typeof(UnityEngine.AudioClip));
			g400FourthFB = "F4";
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPK400Fifth = (UnityEngine.AudioClip)UnityEngine.Resources.Load("400Fifth_"+lRan,typeof(UnityEngine.AudioClip));
			g400FifthFB = "F7";
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKLast200 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Last200_"+lRan,typeof(UnityEngine.AudioClip));
				
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPK200OutSide = (UnityEngine.AudioClip)UnityEngine.Resources.Load("200OutSide_"+lRan,typeof(UnityEngine.AudioClip));
			// Each case passes the two variant numbers other than lRan, so the center clip does
			// not repeat the outside one; for example lRan 1 leaves a center variant of 2 or 3.
			int lSpkC = 0;
			switch(lRan)
			{
				case 1:
					lSpkC = int.Parse(PubF.Mid("23",(int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1),1));
					break;
				case 2:
					lSpkC = int.Parse(PubF.Mid("13",(int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1),1));
					break;
				case 3:
					lSpkC = int.Parse(PubF.Mid("12",(int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+1),1));
					break;
			}
			
			SPK200Center = (UnityEngine.AudioClip)UnityEngine.Resources.Load("200Center_"+lSpkC,typeof(UnityEngine.AudioClip));
			
			// The inside clip is drawn from 4, plus 1, 2 and 3 only when neither the outside nor
			// the center clip used them, so all three 200-metre clips differ.
			string lSpk = "4";
				
			if(lRan != 1 && lSpkC != 1)
			{
				lSpk += "1";
			}
			
			if(lRan != 2 && lSpkC != 2)
			{
				lSpk += "2";
			}
			
			if(lRan != 3 && lSpkC != 3)
			{
				lSpk += "3";
			}
			
			// For example, outside variant 2 and center variant 3 leave the string 41, so the
			// inside variant is 4 or 1.
			var lInsidePick = UnityEngine.Mathf.Floor(UnityEngine.Random.value*PubF.Len(lSpk)) + 1;
			int lSpkI = int.Parse(PubF.Mid(lSpk, (int)lInsidePick, 1));
			
			SPK200InSide = (UnityEngine.AudioClip)UnityEngine.Resources.Load("200InSide_"+lSpkI,typeof(UnityEngine.AudioClip));
			
			// Draws one of the six orders in which the first horse, the second horse and
			// RunV.gRacRunAIWinner[3] are named at 200; the horse numbers are copied now, not when
			// the lines play.
			var lSpeakOrder = UnityEngine.Mathf.Floor(UnityEngine.Random.value*6)+1;
			if(lSpeakOrder == 1)
			{
				g200SpeakNo[1] = BetF.gFirstHorseNo;
				g200SpeakNo[2] = BetF.gSecondHorseNo;
				g200SpeakNo[3] = RunV.gRacRunAIWinner[3];
			}
			else if(lSpeakOrder == 2)
			{
				g200SpeakNo[1] = BetF.gFirstHorseNo;
				g200SpeakNo[2] = RunV.gRacRunAIWinner[3];
				g200SpeakNo[3] = BetF.gSecondHorseNo;
			}
			else if(lSpeakOrder == 3)
			{
				g200SpeakNo[1] = BetF.gSecondHorseNo;
				g200SpeakNo[2] = BetF.gFirstHorseNo;
				g200SpeakNo[3] = RunV.gRacRunAIWinner[3];
			}
			else if(lSpeakOrder == 4)
			{
				g200SpeakNo[1] = BetF.gSecondHorseNo;
				g200SpeakNo[2] = RunV.gRacRunAIWinner[3];
				g200SpeakNo[3] = BetF.gFirstHorseNo;
			}
			else if(lSpeakOrder == 5)
			{
				g200SpeakNo[1] = RunV.gRacRunAIWinner[3];
				g200SpeakNo[2] = BetF.gSecondHorseNo;
				g200SpeakNo[3] = BetF.gFirstHorseNo;
			}
			else if(lSpeakOrder == 6)
			{
				g200SpeakNo[1] = RunV.gRacRunAIWinner[3];
				g200SpeakNo[2] = BetF.gFirstHorseNo;
				g200SpeakNo[3] = BetF.gSecondHorseNo;
			}
			
			// The first line at 200 uses F7. The second gets F2 or F3, and the third then takes a
			// different set: F3 or F4 after F2, and F4 after F3.
			g200SideFB[1] = "F7";	

			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+2;
			g200SideFB[2] = "F"+lRan;
			if(lRan == 2)
			{
				g200SideFB[3] = "F"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+3);
			}
			else
			{
				g200SideFB[3] = "F4";
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKLast50 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Last50_"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPK50Run1 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("50Run_"+lRan,typeof(UnityEngine.AudioClip));
			
			// Draws from variant 5 upward while SPK50Run1 draws from 1; variants 7, 8 and 10 set
			// flag 1 and all others flag 2.
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*8)+5;
			SPK50Run2 = (UnityEngine.AudioClip)UnityEngine.Resources.Load("50Run_"+lRan,typeof(UnityEngine.AudioClip));
			switch(lRan)
			{
				case 7:
				case 8:
				case 10:
					g50RunFlag = 1;
					break;
				default:
					g50RunFlag = 2;
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKFinish = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Finish_"+lRan,typeof(UnityEngine.AudioClip));
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1;
			SPKFinishWin = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FinishWin_"+lRan,typeof(UnityEngine.AudioClip));
			// Win variants 1 and 3 put the winner's number first from set F5 or F6; variant 2 says
			// it after the line from set B2 or B3.
			switch(lRan)
			{
				case 1:
				case 3:
					gFinishWinFB = "F"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+5);
					break;
				default:
					gFinishWinFB = "B"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+2);
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*5)+1;
			SPKFinishWinPhoto = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FinishWinPhoto_"+lRan,typeof(UnityEngine.AudioClip));
			// Photo variants name two horses: A1 before the line and C1 after it. Variant 3 has an
			// empty code, so it plays without naming any horse.
			switch(lRan)
			{
				case 1:
				case 2:
				case 4:
					gFinishWinPhotoFB = "A1";
					break;
				case 3:
					gFinishWinPhotoFB = "";
					break;
				case 5:
					gFinishWinPhotoFB = "C1";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPKFinishSecond = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FinishSecond_"+lRan,typeof(UnityEngine.AudioClip));
			switch(lRan)
			{
				case 1:
				case 2:
				case 4:
					gFinishSecondFB = "B"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+2);
					break;
				default:
					gFinishSecondFB = "F7";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*7)+1;
			SPKFinishSecondPhoto = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FinishSecondPhoto_"+lRan,typeof(UnityEngine.AudioClip));
			// Variants 1 and 4 of the second-place photo line play alone; the others name both
			// horses first with A1.
			switch(lRan)
			{
				case 1:
				case 4:
					gFinishSecondPhotoFB = "";
					break;
				case 2:
				case 3:
				case 5:
				case 6:
				case 7:
					gFinishSecondPhotoFB = "A1";
					break;
				default:
					gFinishSecondPhotoFB = "C1";
					break;
			}
			
			lRan = (int)UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1;
			SPKFinishThird = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FinishThird_"+lRan,typeof(UnityEngine.AudioClip));
			// Variant 2 names the third horse after the line from B2 or B3; the others name it
			// first with F7.
			switch(lRan)
			{
				case 1:
				case 3:
				case 4:
					gFinishThirdFB = "F7";
					break;
				default:
					gFinishThirdFB = "B"+(UnityEngine.Mathf.Floor(UnityEngine.Random.value*2)+2);
					break;
			}
			
			// Number clips for horses 1 to 6 in each of the seven F sets and three B sets, loaded
			// in full since codes can pick any set.
			SPKFrontNo_1[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_1[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_1[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_1[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_1[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_1[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_1_6",typeof(UnityEngine.AudioClip));
			
			SPKFrontNo_2[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_2[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_2[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_2[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_2[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_2[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_2_6",typeof(UnityEngine.AudioClip));
				
			SPKFrontNo_3[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_3[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_3[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_3[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_3[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_3[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_3_6",typeof(UnityEngine.AudioClip));

			SPKFrontNo_4[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_4[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_4[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_4[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_4[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_4[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_4_6",typeof(UnityEngine.AudioClip));
				
			SPKFrontNo_5[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_5[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_5[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_5[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_5[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_5[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_5_6",typeof(UnityEngine.AudioClip));
			
			SPKFrontNo_6[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_6[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_6[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_6[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_6[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_6[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_6_6",typeof(UnityEngine.AudioClip));
			
			SPKFrontNo_7[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_1",typeof(UnityEngine.AudioClip));
			SPKFrontNo_7[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_2",typeof(UnityEngine.AudioClip));
			SPKFrontNo_7[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_3",typeof(UnityEngine.AudioClip));
			SPKFrontNo_7[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_4",typeof(UnityEngine.AudioClip));
			SPKFrontNo_7[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_5",typeof(UnityEngine.AudioClip));
			SPKFrontNo_7[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("FrontNo_7_6",typeof(UnityEngine.AudioClip));
			
			SPKBackNo_1[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_1",typeof(UnityEngine.AudioClip));
			SPKBackNo_1[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_2",typeof(UnityEngine.AudioClip));
			SPKBackNo_1[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_3",typeof(UnityEngine.AudioClip));
			SPKBackNo_1[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_4",typeof(UnityEngine.AudioClip));
			SPKBackNo_1[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_5",typeof(UnityEngine.AudioClip));
			SPKBackNo_1[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_1_6",typeof(UnityEngine.AudioClip));
			
			SPKBackNo_2[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_1",typeof(UnityEngine.AudioClip));
			SPKBackNo_2[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_2",typeof(UnityEngine.AudioClip));
			SPKBackNo_2[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_3",typeof(UnityEngine.AudioClip));
			SPKBackNo_2[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_4",typeof(UnityEngine.AudioClip));
			SPKBackNo_2[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_5",typeof(UnityEngine.AudioClip));
			SPKBackNo_2[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_2_6",typeof(UnityEngine.AudioClip));
			
			SPKBackNo_3[1] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_1",typeof(UnityEngine.AudioClip));
			SPKBackNo_3[2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_2",typeof(UnityEngine.AudioClip));
			SPKBackNo_3[3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_3",typeof(UnityEngine.AudioClip));
			SPKBackNo_3[4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_4",typeof(UnityEngine.AudioClip));
			SPKBackNo_3[5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_5",typeof(UnityEngine.AudioClip));
			SPKBackNo_3[6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("BackNo_3_6",typeof(UnityEngine.AudioClip));
			
			// Fifteen entries, one for each pair of horses 1 to 6 with the smaller number first.
			SPKFront2No1[1, 2] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_1_2",typeof(UnityEngine.AudioClip));
			SPKFront2No1[1, 3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_1_3",typeof(UnityEngine.AudioClip));
			SPKFront2No1[1, 4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_1_4",typeof(UnityEngine.AudioClip));
			SPKFront2No1[1, 5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_1_5",typeof(UnityEngine.AudioClip));
			SPKFront2No1[1, 6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_1_6",typeof(UnityEngine.AudioClip));

			SPKFront2No1[2, 3] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_2_3",typeof(UnityEngine.AudioClip));
			SPKFront2No1[2, 4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_2_4",typeof(UnityEngine.AudioClip));
			SPKFront2No1[2, 5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_2_5",typeof(UnityEngine.AudioClip));
			SPKFront2No1[2, 6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_2_6",typeof(UnityEngine.AudioClip));
			
			SPKFront2No1[3, 4] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_3_4",typeof(UnityEngine.AudioClip));
			SPKFront2No1[3, 5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_3_5",typeof(UnityEngine.AudioClip));
			SPKFront2No1[3, 6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_3_6",typeof(UnityEngine.AudioClip));
			
			SPKFront2No1[4, 5] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_4_5",typeof(UnityEngine.AudioClip));
			SPKFront2No1[4, 6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_4_6",typeof(UnityEngine.AudioClip));
			
			SPKFront2No1[5, 6] = (UnityEngine.AudioClip)UnityEngine.Resources.Load("Front2No_1_5_6",typeof(UnityEngine.AudioClip));
		}
		
		// Clears the first stage flag so the first line starts from its opening clip;
		// gisSpeakingNo is not touched here.
		gisSpeaking = false;
	}
	
	/// <summary>
	/// Advances the commentary by at most one stage per call, so it has to be called again and
	/// again during the race. The first switch plays the current line while gSpeaking is true and,
	/// when SpeakerSound reports it done, sets the next gSpeakNo and clears gSpeaking. The second
	/// switch then, possibly in the same call, tests that step's start condition and sets
	/// gSpeaking, usually after refreshing the sorted positions. Branch steps such as 3, 6 or 22
	/// play nothing; they only choose the next number.
	/// </summary>
	public static void SpeakerControl()
	{
		bool lLineDone;
		
		// Nothing runs before RunV.gRacStatus reaches 7. Step 1 has no case in the second switch,
		// so it plays only once gSpeaking is true while gSpeakNo is 1.
		if(RunV.gLang == 2 && gSoundOpen && RunV.gRacStatus >= 7)
		{
			if(gSpeaking)
			{
				switch(gSpeakNo)
				{
					case 1:
						// SpeakerSound returns true only after both of its stages end; until then
						// the step stays the same and the same call repeats it.
						lLineDone = SpeakerSound(SPKWaitOpenGate,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 2;
							gSpeaking = false;
						}
						break;
					case 2:
						lLineDone = SpeakerSound(SPKOpenGate,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 3;
							gSpeaking = false;
						}
						break;
					case 3:
						// A field with first to sixth within 500 leads to the average line.
						// Otherwise a lead of 300 or more over the second goes to the leader line,
						// and anything else names the sixth horse as slow. Example: first 2000,
						// second 1800, sixth 1400 gives a spread of 600 and a lead of 200, so 303.
						if((int)(lSortHorDistance[1]- lSortHorDistance[6]) <= 500)
						{
							gSpeakNo = 301;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[1]- lSortHorDistance[2]) >= 300)
						{
							gSpeakNo = 302;
							gSpeaking = false;
						}
						else
						{
							gSpeakNo = 303;
							gSpeaking = false;
						}
						break;
					case 301:
						lLineDone = SpeakerSound(SPKFirst200Avg,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 4;
							gSpeaking = false;
						}
						break;
					case 302:
						// The clear-lead line names the leader and goes straight to the gap lines
						// at step 6, skipping steps 4 and 5.
						lLineDone = SpeakerSound(SPKFirst200,gFirst200FB,lSortHorNo[1],0);
						if(lLineDone)
						{
							gSpeakNo = 6;
							gSpeaking = false;
						}
						break;
					case 303:
						lLineDone = SpeakerSound(SPKStartSlowHorse,gStartSlowHorseFB,lSortHorNo[6],0);
						if(lLineDone)
						{
							gSpeakNo = 4;
							gSpeaking = false;
						}
						break;
					case 4:
						lLineDone = SpeakerSound(SPKSeeFront,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 5;
							gSpeaking = false;
						}
						break;
					case 5:
						lLineDone = SpeakerSound(SPKSeeFrontLead,gSeeFrontLeadFB,lSortHorNo[1],0);
						if(lLineDone)
						{
							gSpeakNo = 6;
							gSpeaking = false;
						}
						break;
					case 6:
						// Picks a gap line from the lead of first over second: below 150 near, 150
						// to 320 one body, 320 to 640 two bodies, above 640 three bodies. Bounds
						// overlap and the earlier branch wins, so exactly 320 gives one body.
						// Steps 7 and 8 repeat this for second to third and third to fourth.
						if((int)(lSortHorDistance[1]-lSortHorDistance[2]) < 150)
						{
							gSpeakNo = 601;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[1]-lSortHorDistance[2]) >= 150 && (lSortHorDistance[1]-lSortHorDistance[2]) <=320)
						{
							gSpeakNo = 602;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[1]-lSortHorDistance[2]) >= 320 && (lSortHorDistance[1]-lSortHorDistance[2]) <=640)
						{
							gSpeakNo = 603;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[1]-lSortHorDistance[2]) > 640)
						{
							gSpeakNo = 604;
							gSpeaking = false;
						}
						break;
					case 601:
						// Names the trailing horse of the pair, here the second-placed one, with
						// the variant and order code RandNearHorseNo drew just before.
						lLineDone = SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[2],0);
						if(lLineDone)
						{
							gSpeakNo = 7;
							gSpeaking = false;
						}
						break;
					case 602:
						lLineDone = SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[2],0);
						if(lLineDone)
						{
							gSpeakNo = 7;
							gSpeaking = false;
						}
						break;
					case 603:
						lLineDone = SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[2],0);
						if(lLineDone)
						{
							gSpeakNo = 7;
							gSpeaking = false;
						}
						break;
					case 604:
						lLineDone = SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[2],0);
						if(lLineDone)
						{
							gSpeakNo = 7;
							gSpeaking = false;
						}
						break;
					case 7:
						if((int)(lSortHorDistance[2]-lSortHorDistance[3]) < 150)
						{
							gSpeakNo = 701;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[2]-lSortHorDistance[3]) >= 150 && (lSortHorDistance[2]-lSortHorDistance[3]) <=320)
						{
							gSpeakNo = 702;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[2]-lSortHorDistance[3]) >= 320 && (lSortHorDistance[2]-lSortHorDistance[3]) <=640)
						{
							gSpeakNo = 703;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[2]-lSortHorDistance[3]) > 640)
						{
							gSpeakNo = 704;
							gSpeaking = false;
						}
						break;
					case 701:
						lLineDone = SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[3],0);
						if(lLineDone)
						{
							gSpeakNo = 8;
							gSpeaking = false;
						}
						break;
					case 702:
						lLineDone = SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[3],0);
						if(lLineDone)
						{
							gSpeakNo = 8;
							gSpeaking = false;
						}
						break;
					case 703:
						lLineDone = SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[3],0);
						if(lLineDone)
						{
							gSpeakNo = 8;
							gSpeaking = false;
						}
						break;
					case 704:
						lLineDone = SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[3],0);
						if(lLineDone)
						{
							gSpeakNo = 8;
							gSpeaking = false;
						}
						break;
					case 8:
						if((int)(lSortHorDistance[3]-lSortHorDistance[4]) < 150)
						{
							gSpeakNo = 801;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[3]-lSortHorDistance[4]) >= 150 && (lSortHorDistance[3]-lSortHorDistance[4]) <= 320)
						{
							gSpeakNo = 802;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[3]-lSortHorDistance[4]) >= 320 && (lSortHorDistance[3]-lSortHorDistance[4]) <= 640)
						{
							gSpeakNo = 803;
							gSpeaking = false;
						}
						else if((int)(lSortHorDistance[3]-lSortHorDistance[4]) > 640)
						{
							gSpeakNo = 804;
							gSpeaking = false;
						}
						break;
					case 801:
						lLineDone = SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[4],0);
						if(lLineDone)
						{
							gSpeakNo = 9;
							gSpeaking = false;
						}
						break;
					case 802:
						lLineDone = SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[4],0);
						if(lLineDone)
						{
							gSpeakNo = 9;
							gSpeaking = false;
						}
						break;
					case 803:
						lLineDone = SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[4],0);
						if(lLineDone)
						{
							gSpeakNo = 9;
							gSpeaking = false;
						}
						break;
					case 804:
						lLineDone = SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[4],0);
						if(lLineDone)
						{
							gSpeakNo = 9;
							gSpeaking = false;
						}
						break;
					case 9:
						// Names the sixth-placed horse with a BackHorse variant.
						lLineDone = SpeakerSound(SPKBackHorse[gBackHorseRndNo],gBackHorseFB,lSortHorNo[6],0);
						if(lLineDone)
						{
							gSpeakNo = 10;
							gSpeaking = false;
						}
						break;
					case 10:
						int lSPKDist = 0;
						// Maps the spread from first to sixth onto distance slots 3 to 10 in bands
						// of 320 from 960. Shared bounds go to the lower band, so 1280 gives 4 and
						// 1281 gives 5; a spread of 1500 gives 5.
						if((lSortHorDistance[1]-lSortHorDistance[6]) < 960)
						{
							lSPKDist = 3;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 960 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 1280)
						{
							lSPKDist = 4;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6])>= 1280 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 1600)
						{
							lSPKDist = 5;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 1600 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 1920)
						{
							lSPKDist = 6;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 1920 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 2240)
						{
							lSPKDist = 7;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 2240 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 2560)
						{
							lSPKDist = 8;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 2560 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 2880)
						{
							lSPKDist = 9;
						}
						else if((lSortHorDistance[1]-lSortHorDistance[6]) >= 2880 && (lSortHorDistance[1]-lSortHorDistance[6]) <= 3200)
						{
							lSPKDist = 10;
						}
						// The clip is started while channel 3 is idle, and the step ends once it
						// plays; the next line then waits for the channel.
						if(AudSource[3].isPlaying)
						{
							gSpeakNo = 11;
							gSpeaking = false;
						}
						else
						{
							Debug.Log("talk");
							SoundPlay(3,SPKHorseDistance[lSPKDist],1,true);
						}
						break;
					case 11:
						lLineDone = SpeakerSound(SPKLast400,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 12;
							gSpeaking = false;
						}
						break;
					case 12:
						// Steps 12 to 16 name the horses in places 1 to 5 with no re-sort in
						// between, so the names follow the order taken when step 11 began.
						lLineDone = SpeakerSound(SPK400First,g400FirstFB,lSortHorNo[1],0);
						if(lLineDone)
						{
							gSpeakNo = 13;
							gSpeaking = false;
						}
						break;
					case 13:
						lLineDone = SpeakerSound(SPK400Second,g400SecondFB,lSortHorNo[2],0);
						if(lLineDone)
						{
							gSpeakNo = 14;
							gSpeaking = false;
						}
						break;
					case 14:
						lLineDone = SpeakerSound(SPK400Third,g400ThirdFB,lSortHorNo[3],0);
						if(lLineDone)
						{
							gSpeakNo = 15;
							gSpeaking = false;
						}
						break;
					case 15:
						lLineDone = SpeakerSound(SPK400Fourth,g400FourthFB,lSortHorNo[4],0);
						if(lLineDone)
						{
							gSpeakNo = 16;
							gSpeaking = false;
						}
						break;
					case 16:
						lLineDone = SpeakerSound(SPK400Fifth,g400FifthFB,lSortHorNo[5],0);
						if(lLineDone)
						{
							gSpeakNo = 17;
							gSpeaking = false;
						}
						break;
					case 17:
						lLineDone = SpeakerSound(SPKLast200,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 18;
							gSpeaking = false;
						}
						break;
					case 18:
						// Steps 18 to 20 each speak one of the three horses in g200SpeakNo order,
						// choosing the inside, center or outside clip by that horse's rank in
						// g200SpeakPos.
						int lSPKPos  = g200SpeakPos[1];
						switch(lSPKPos)
						{
							case 1:
								lLineDone = SpeakerSound(SPK200InSide,g200SideFB[1],g200SpeakNo[1],0);
								if(lLineDone)
								{
									gSpeakNo = 19;
									gSpeaking = false;
								}
								break;
							case 2:
								lLineDone = SpeakerSound(SPK200Center,g200SideFB[1],g200SpeakNo[1],0);
								if(lLineDone)
								{
									gSpeakNo = 19;
									gSpeaking = false;
								}
								break;
							case 3:
								lLineDone = SpeakerSound(SPK200OutSide,g200SideFB[1],g200SpeakNo[1],0);
								if(lLineDone)
								{
									gSpeakNo = 19;
									gSpeaking = false;
								}
								break;
						}
						break;
					case 19:
						lSPKPos  = g200SpeakPos[2];
						switch(lSPKPos)
						{
							case 1:
								lLineDone = SpeakerSound(SPK200InSide,g200SideFB[2],g200SpeakNo[2],0);
								if(lLineDone)
								{
									gSpeakNo = 20;
									gSpeaking = false;
								}
								break;
							case 2:
								lLineDone = SpeakerSound(SPK200Center,g200SideFB[2],g200SpeakNo[2],0);
								if(lLineDone)
								{
									gSpeakNo = 20;
									gSpeaking = false;
								}
								break;
							case 3:
								lLineDone = SpeakerSound(SPK200OutSide,g200SideFB[2],g200SpeakNo[2],0);
								if(lLineDone)
								{
									gSpeakNo = 20;
									gSpeaking = false;
								}
								break;
						}
						break;
					case 20:
						lSPKPos  = g200SpeakPos[3];
						switch(lSPKPos)
						{
							case 1:
								lLineDone = SpeakerSound(SPK200InSide,g200SideFB[3],g200SpeakNo[3],0);
								if(lLineDone)
								{
									gSpeakNo = 21;
									gSpeaking = false;
								}
								break;
							case 2:
								lLineDone = SpeakerSound(SPK200Center,g200SideFB[3],g200SpeakNo[3],0);
								if(lLineDone)
								{
									gSpeakNo = 21;
									gSpeaking = false;
								}
								break;
							case 3:
								lLineDone = SpeakerSound(SPK200OutSide,g200SideFB[3],g200SpeakNo[3],0);
								if(lLineDone)
								{
									gSpeakNo = 21;
									gSpeaking = false;
								}
								break;
						}
						break;
					case 21:
						lLineDone = SpeakerSound(SPKLast50,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 22;
							gSpeaking = false;
						}
						break;
					case 22:
						// Compares first and second horse by gRacRunHor. A difference below 50
						// names both with SPK50Run1 in A1 order; for example 1000 against 980
						// gives 20, so 2201. Otherwise g50RunFlag picks whether SPK50Run2 names
						// the first or the second horse.
						if((RunV.gRacRunHor[BetF.gFirstHorseNo]-RunV.gRacRunHor[BetF.gSecondHorseNo]) < 50)
						{
							gSpeakNo = 2201;
							gSpeaking = false;
						}
						else if(RunV.gRacRunHor[BetF.gFirstHorseNo] > RunV.gRacRunHor[BetF.gSecondHorseNo])
						{
							if(g50RunFlag == 1)
							{
								gSpeakNo = 2202;
								gSpeaking = false;
							}
							else
							{
								gSpeakNo = 2203;
								gSpeaking = false;
							}
						}
						else
						{
							if(g50RunFlag == 1)
							{
								gSpeakNo = 2204;
								gSpeaking = false;
							}
							else
							{
								gSpeakNo = 2205;
								gSpeaking = false;
							}
						}
						break;
					case 2201:
						lLineDone = SpeakerSound(SPK50Run1,"A1",BetF.gFirstHorseNo,BetF.gSecondHorseNo);
						if(lLineDone)
						{
							gSpeakNo = 23;
							gSpeaking = false;
						}
						break;
					case 2202:
						lLineDone = SpeakerSound(SPK50Run2,"F7",BetF.gFirstHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 23;
							gSpeaking = false;
						}
						break;
					case 2203:
						lLineDone = SpeakerSound(SPK50Run2,"F7",BetF.gSecondHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 23;
							gSpeaking = false;
						}
						break;
					case 2204:
						lLineDone = SpeakerSound(SPK50Run2,"F7",BetF.gSecondHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 23;
							gSpeaking = false;
						}
						break;
					case 2205:
						lLineDone = SpeakerSound(SPK50Run2,"F7",BetF.gFirstHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 23;
							gSpeaking = false;
						}
						break;
					case 23:
						lLineDone = SpeakerSound(SPKFinish,"",0,0);
						if(lLineDone)
						{
							gSpeakNo = 24;
							gSpeaking = false;
						}
						break;
					case 24:
						// Steps 24 and 27 set the next number without clearing gSpeaking, so the
						// chosen line plays on the next call with no trigger check. A lead over 50
						// takes the plain win line, else the photo line naming the first two;
						// after the photo line the order jumps to the third horse at step 30
						// instead of testing second place.
						if((RunV.gRacRunHor[BetF.gFirstHorseNo]-RunV.gRacRunHor[BetF.gSecondHorseNo]) > 50)
						{
							gSpeakNo = 2401;
						}
						else
						{
							gSpeakNo = 2402;
						}
						break;
					case 2401:
						lLineDone = SpeakerSound(SPKFinishWin,gFinishWinFB,BetF.gFirstHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 27;
							gSpeaking = false;
						}
						break;
					case 2402:
						lLineDone = SpeakerSound(SPKFinishWinPhoto,gFinishWinPhotoFB,BetF.gFirstHorseNo,BetF.gSecondHorseNo);
						if(lLineDone)
						{
							gSpeakNo = 30;
							gSpeaking = false;
						}
						break;
					case 27:
						// Same test for the second horse against RunV.gRacRunAIWinner[3]: a gap
						// over 50 gives the plain line, else the photo line naming both; either
						// one ends at 31.
						if((RunV.gRacRunHor[BetF.gSecondHorseNo] - RunV.gRacRunHor[RunV.gRacRunAIWinner[3]]) > 50)
						{
							gSpeakNo = 2701;
						}
						else
						{
							gSpeakNo = 2702;
						}
						break;
					case 2701:
						lLineDone = SpeakerSound(SPKFinishSecond,gFinishSecondFB,BetF.gSecondHorseNo,0);
						if(lLineDone)
						{
							gSpeakNo = 31;
							gSpeaking = false;
						}
						break;
					case 2702:
						lLineDone = SpeakerSound(SPKFinishSecondPhoto,gFinishSecondPhotoFB,BetF.gSecondHorseNo,RunV.gRacRunAIWinner[3]);
						if(lLineDone)
						{
							gSpeakNo = 31;
							gSpeaking = false;
						}
						break;
					case 30:
						lLineDone = SpeakerSound(SPKFinishThird,gFinishThirdFB,RunV.gRacRunAIWinner[3],0);
						if(lLineDone)
						{
							gSpeakNo = 31;
							gSpeaking = false;
						}
						break;
				}
			}
			
			// Start conditions. This block runs right after a line ends in the same call, so a
			// step whose condition already holds starts without a pause.
			if(!gSpeaking)
			{
				switch(gSpeakNo)
				{
					case 2:
						// The stand-open sound goes once to channel 0, where gStopSound, not
						// gStopSpeaker, can block it. The opening-gate line then waits until the
						// gate is open and the leader's gRacRunHor reaches 500.
						if(RunV.gGateOpen && !gGateOpenSound)
						{
							SoundPlay(0,AudStandOpen,1,false);
							gGateOpenSound = true;
						}
						if(RunV.gGateOpen && (RunV.gRacRunHor[RunF.FindHorsePos(1)] >= 500))
						{
							gSpeaking = true;
							SortHorArr();
						}
						break;
					case 3:
					case 4:
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
						// Positions are re-sorted and gap variants redrawn before each of these
						// steps, so the branch tests at steps 3, 6, 7 and 8 use current distances.
						gSpeaking = true;
						SortHorArr();
						RandNearHorseNo();
						break;
					case 301:
					case 302:
					case 303:
					case 601:
					case 602:
					case 603:
					case 604:
					case 701:
					case 702:
					case 703:
					case 704:
					case 801:
					case 802:
					case 803:
					case 804:
						// Re-sorting here fixes the horse named by the branch line, since no sort
						// runs while that line plays.
						gSpeaking = true;
						SortHorArr();
						RandNearHorseNo();
						break;
					case 11:
						// Waits until the leader reaches RunV.gRacLastDistance[4]; the sort taken
						// here is the one steps 12 to 16 read.
						if(RunV.gRacRunHor[RunF.FindHorsePos(1)] >=RunV.gRacLastDistance[4])
						{
							gSpeaking = true;
							SortHorArr();
						}
						break;
					case 12:
					case 13:
					case 14:
					case 15:
					case 16:
						gSpeaking = true;
						break;
					case 17:
						gSpeaking = true;
						break;
					case 18:
						// Ranks the three horses by RunV.gRacRunVer, smallest first: rank 1 takes
						// the inside clip, 2 the center, 3 the outside. Ties go to the earlier
						// slot. Example: values 5, 2 and 8 for slots 1 to 3 give ranks 2, 1 and 3.
						gSpeaking = true;
						if(RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[2]] && RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[3]])
						{
							g200SpeakPos[1] = 1;
							if(RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[3]])
							{
								g200SpeakPos[2] = 2;
								g200SpeakPos[3] = 3;
							}
							else
							{
								g200SpeakPos[3] = 2;
								g200SpeakPos[2] = 3;
							}
						}
						else if(RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[1]] && RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[3]])
						{
							g200SpeakPos[2] = 1;
							if(RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[3]])
							{
								g200SpeakPos[1] = 2;
								g200SpeakPos[3] = 3;
							}
							else
							{
								g200SpeakPos[3] = 2;
								g200SpeakPos[1] = 3;
							}
						}
						else if(RunV.gRacRunVer[g200SpeakNo[3]] <= RunV.gRacRunVer[g200SpeakNo[1]] && RunV.gRacRunVer[g200SpeakNo[3]] <= RunV.gRacRunVer[g200SpeakNo[2]])
						{
							g200SpeakPos[3] = 1;
							if(RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[2]])
							{
								g200SpeakPos[1] = 2;
								g200SpeakPos[2] = 3;
							}
							else
							{
								g200SpeakPos[2] = 2;
								g200SpeakPos[1] = 3;
							}
						}
						break;
					case 19:
					case 20:
					case 21:
						// Steps 19 to 21 start straight away; the ranks set when step 18 began
						// stay in use for 19 and 20.
						gSpeaking = true;
						break;
					case 22:
					case 2201:
					case 2202:
					case 2203:
					case 2204:
					case 2205:
						// Re-sorted here, though steps 22 onward take horse numbers from BetF and
						// RunV.gRacRunAIWinner rather than lSortHorNo.
						gSpeaking = true;
						SortHorArr();
						break;
					case 23:
						// Waits until the leader passes RunV.gRacLastDistance[1] by 5000 before
						// the finish line.
						if(RunV.gRacRunHor[RunF.FindHorsePos(1)] >= RunV.gRacLastDistance[1] + 5000)
						{
							gSpeaking = true;
							SortHorArr();
						}
						break;
					case 24:
					case 2401:
					case 2402:
						gSpeaking = true;
						SortHorArr();
						break;
					case 27:
					case 2701:
					case 2702:
						gSpeaking = true;
						break;
					case 25:
					case 26:
					case 28:
					case 29:
					case 30:
						gSpeaking = true;
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Plays one commentary line on channel 3 as up to two clips in a row and returns true on the
	/// call after both have finished. It must be called again with the same arguments until then;
	/// progress lives in the static gisSpeaking and gisSpeakingNo flags, so only one line can be in
	/// progress at a time. A code matching no branch makes every call return false.
	/// </summary>
	public static bool SpeakerSound(AudioClip lSound1,string lNoStr,int lHorseNo,int lHorseNo2)
	{
		bool lRetVal = false;
		
		int lNo1 = 0;
		int lNo2 = 0;
		// Orders the two horse numbers so the pair clip comes from the loaded half of
		// SPKFront2No1; horses 5 and 2 give indices [2, 5]. A single-horse call passes 0 as the
		// second number, which the pair branches do not use.
		if(lHorseNo > lHorseNo2)
		{
			lNo1 = lHorseNo2;
			lNo2 = lHorseNo;
		}
		else
		{
			lNo1 = lHorseNo;
			lNo2 = lHorseNo2;
		}
		
		// SoundPlay drops a clip requested while channel 3 is still busy, yet the stage flag is
		// set anyway, so that stage counts as done once the channel falls silent. With
		// gStopSpeaker 1 and an idle channel, nothing starts and each stage passes on the next
		// call.
		if(lNoStr == "")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,lSound1,1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				lRetVal = true;
				gisSpeaking = false;
			}
		}
		else if(lNoStr == "F1")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_1[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				// The inner isPlaying test repeats the outer one; on a later call, with both flags
				// set and the channel idle, it reports the line done and clears both flags.
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F2")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_2[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F3")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_3[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F4")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_4[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F5")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_5[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F6")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_6[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "F7")
		{
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFrontNo_7[lHorseNo],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "B1")
		{
			// B codes use the flags the other way round: gisSpeakingNo marks the line clip, which
			// plays first, and gisSpeaking the number clip that follows.
			if(!gisSpeakingNo)
			{
				SoundPlay(3,lSound1,1,true);
				gisSpeakingNo = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeaking)
				{
					SoundPlay(3,SPKBackNo_1[lHorseNo],1,true);
					gisSpeaking = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeaking = false;
					gisSpeakingNo = false;
				}
			}
		}
		else if(lNoStr == "B2")
		{
			if(!gisSpeakingNo)
			{
				SoundPlay(3,lSound1,1,true);
				gisSpeakingNo = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeaking)
				{
					SoundPlay(3,SPKBackNo_2[lHorseNo],1,true);
					gisSpeaking = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeaking = false;
					gisSpeakingNo = false;
				}
			}
		}
		else if(lNoStr == "B3")
		{
			if(!gisSpeakingNo)
			{
				SoundPlay(3,lSound1,1,true);
				gisSpeakingNo = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeaking)
				{
					SoundPlay(3,SPKBackNo_3[lHorseNo],1,true);
					gisSpeaking = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeaking = false;
					gisSpeakingNo = false;
				}
			}
		}
		else if(lNoStr == "A1")
		{
			// A1 plays the two-horse clip for the sorted pair first, then the line.
			if(!gisSpeaking)
			{
				SoundPlay(3,SPKFront2No1[lNo1,lNo2],1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,lSound1,1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		else if(lNoStr == "C1")
		{
			// C1 plays the line first, then the two-horse clip.
			if(!gisSpeaking)
			{
				SoundPlay(3,lSound1,1,true);
				gisSpeaking = true;
			}
			else if(!AudSource[3].isPlaying)
			{
				if(!gisSpeakingNo)
				{
					SoundPlay(3,SPKFront2No1[lNo1,lNo2],1,true);
					gisSpeakingNo = true;
				}
				else if(!AudSource[3].isPlaying)
				{
					lRetVal = true;
					gisSpeakingNo = false;
					gisSpeaking = false;
				}
			}
		}
		
		return lRetVal;
	}
	
	/// <summary>
	/// Rebuilds the sorted arrays from index 1 up to their length, asking RunF.FindHorsePos for
	/// each index and reading that horse's RunV.gRacRunHor. Distances are cast to int before the
	/// gap tests in SpeakerControl use them.
	/// </summary>
	public static void SortHorArr()
	{
		for(int lLoopCount=1; lLoopCount < lSortHorNo.Length; lLoopCount++)
		{
			lSortHorNo[lLoopCount] = RunF.FindHorsePos(lLoopCount);
			lSortHorDistance[lLoopCount] = (int)RunV.gRacRunHor[lSortHorNo[lLoopCount]];
		}
	}
	
	/// <summary>
	/// Redraws the variant for each gap line from its own range, never repeating that line's
	/// previous pick. Values start at 1, matching the loaded slots.
	/// </summary>
	public static void RandNearHorseNo()
	{
		// Each loop starts with ran at 0, so it draws at least once and keeps drawing until the
		// value differs from the stored previous pick; this needs at least two possible values,
		// and each range here has three or four. On the first call the stored picks are 0, so the
		// first draw is kept.
		int ran = 0;
		for(; gSpeakNearRndNo == ran || ran == 0; ran = (int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1));
		gSpeakNearRndNo = ran;
		// Near variant 1 names the horse first, while variants 2 and 3 name it after the line.
		switch(gSpeakNearRndNo)
		{
			case 1:
				gSpeakNearFB = "F1";
				break;
			case 2:
			case 3:
				gSpeakNearFB = "B1";
				break;
		}
		gSpeakNearInSideRndNo = 1;
		gSpeakNearInSideFB = "B1"; //인코스 상세항목
		gSpeakNearOutSideRndNo = 1;
		gSpeakNearOutSideFB = "B1"; //아웃코스 상세항목
		
		// The body-gap and back lines always name the horse after the line with set B1; only their
		// variant is redrawn.
		for(ran = 0; gSpeak1BodyRndNo == ran || ran == 0; ran = (int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1));
		gSpeak1BodyRndNo = ran;
		gSpeak1BodyFB = "B1";

		for(ran = 0; gSpeak2BodyRndNo == ran || ran == 0; ran = (int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*4)+1));
		gSpeak2BodyRndNo = ran;
		gSpeak2BodyFB = "B1";
		
		for(ran = 0; gSpeak3BodyRndNo == ran || ran == 0; ran = (int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1));
		gSpeak3BodyRndNo = ran;
		gSpeak3BodyFB = "B1";
		
		for(ran = 0; gBackHorseRndNo == ran || ran == 0; ran = (int)(UnityEngine.Mathf.Floor(UnityEngine.Random.value*3)+1));
		gBackHorseRndNo = ran;
		gBackHorseFB = "B1";
	}
	
	/// <summary>
	/// Plays lSound on one of the four channels unless a stop flag blocks it: channel 3 obeys
	/// gStopSpeaker, the others gStopSound. With lLoop false it stops the source and fires a
	/// one-shot; with lLoop true it assigns the clip and plays it only when the source is idle,
	/// otherwise dropping the request. The source's loop property is never set here.
	/// </summary>
	public static void SoundPlay(int lChannel, AudioClip lSound, float lVolume, bool lLoop)
	{
		bool lCanPlay;
		
		lCanPlay = true;
		if(lChannel != 3 && gStopSound == 1) // 3번 채널을 제외한 나머지는 스탑버튼이 눌러지면 사운드 연출에 참여하지 못하게 한다.
		{
			lCanPlay = false;
		}
		else if(lChannel == 3 && gStopSpeaker == 1) // 3번 채널은 스피커로 분류되며, 스탑버튼이 눌러지면 사운드가 멈춘다.
		{
			lCanPlay = false;
		}
		if(lCanPlay)
		{
			if(!lLoop) // 루프를 시키지 않는다.
			{
				AudSource[lChannel].Stop();
				AudSource[lChannel].PlayOneShot(lSound,lVolume);
			}
			else if(!AudSource[lChannel].isPlaying)
			{
				// SpeakerSound and step 10 poll isPlaying on this source to know when a stage has
				// ended, so the clip is assigned and played through the source itself.
				AudSource[lChannel].clip = lSound;
				AudSource[lChannel].volume = lVolume;
				AudSource[lChannel].Play();
			}
		}
	}
}
