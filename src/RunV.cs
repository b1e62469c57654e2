/*
 * Holds the shared state of a horse race as public static fields on a MonoBehaviour that declares
 * no methods. The state covers course geometry and start positions, per-race settings, per-horse
 * attribute and running arrays, replay buffers, lookup tables and references to Unity scene
 * objects. Other code reads and writes these fields directly through the class name, without an
 * instance and without any validation or locking. Static initializers run in textual order when
 * the class is first used, so the derived start positions and the array lengths depend on the
 * constants declared above them.
 */
using System;
using UnityEngine;
/// <summary>
/// Unity serializes only instance fields, and every field here is static, so the attribute adds
/// nothing to what a scene or prefab saves; the values live in memory and persist across scene
/// loads until the domain reloads.
/// </summary>
[Serializable]
public class RunV : MonoBehaviour
{
    public static int gLang;
    public static long gRacCount;
    public static int gRacNo;
    /// <summary>
    /// Most per-horse arrays below are created with gNoofRacingHorse + 1 slots, so with 6 they have
    /// 7 slots, indexes 0 through 6. Static initializers run top to bottom, so this line must stay
    /// above those arrays; moved below them, they would be sized from the default 0 and get a
    /// single slot each. Changing the value at runtime does not resize arrays that already exist.
    /// </summary>
    public static int gNoofRacingHorse = 6;
    /// <summary>
    /// No array in this class takes its size from this field; the 11-slot distance arrays further
    /// down use a literal.
    /// </summary>
    public static int gNoofHC = 10;
    /// <summary>
    /// Both screen sizes start at 0 until assigned; integer division by either before then throws
    /// DivideByZeroException.
    /// </summary>
    public static int gRunScreenWidth;
    public static int gRunScreenHeight;
    public static int gRacTimeFlag = 45;
    /// <summary>
    /// gRunRaceCourseTop has no initializer and starts at 0, so until it is assigned the span from
    /// top to bottom is the full 2748.
    /// </summary>
    public static int gRunRaceCourseTop;
    public static int gRunRaceCourseBottom = 2748;
    public static int gRunHorseActualWidth = 320;
    public static int gRunHorseActualHeight = 82;
    public static int gRunHorsePicWidth = 110;
    public static int gRunHorsePicHeight = 73;
    public static int gRunJockeyPicWidth = 110;
    public static int gRunJockeyPicHeight = 50;
    /// <summary>
    /// The two half-round lengths feed the start-Z formulas below. Those fields are computed once
    /// from these values when the class initializes, so assigning a new half-round length at
    /// runtime does not move any start position that was already derived.
    /// </summary>
    public static float gRunGrassHalfRoundLength = 45242.703125f;
    public static float gRunDirtHalfRoundLength = 32183.103515625f;
    /// <summary>
    /// Pi rounded to the nearest single-precision float, so arithmetic that uses it carries float
    /// rounding of about one part in ten million.
    /// </summary>
    public static float gPI = 3.14159274f;
    /// <summary>
    /// Has no initializer and so stays 0, while its X partner is set to 2228.
    /// </summary>
    public static int gRunGrass1000StartZ;
    /// <summary>
    /// Some start X fields are int and others are float. A fractional value assigned to an int one
    /// needs an explicit cast and loses its fraction.
    /// </summary>
    public static int gRunGrass1000StartX = 2228;
    /// <summary>
    /// The 1200, 1400, 1600 and 1800 grass starts all use this same X, so only their Z differs.
    /// </summary>
    public static float gRunGrass1200StartX = 32534.400390625f;
    /// <summary>
    /// Computed in float after gRunGrassHalfRoundLength is set: 55000 + (120000 - 45242.703125 -
    /// 45000) = 84757.296875. The 1400, 1600 and 1800 lines repeat the shape with a leading term
    /// 20000 larger each time, giving 104757.296875, 124757.296875 and 144757.296875.
    /// </summary>
    public static float gRunGrass1200StartZ = 55000 + (120000 - gRunGrassHalfRoundLength - 45000);
    public static float gRunGrass1400StartX = 32534.400390625f;
    public static float gRunGrass1400StartZ = 55000 + (140000 - gRunGrassHalfRoundLength - 45000);
    public static float gRunGrass1600StartX = 32534.400390625f;
    public static float gRunGrass1600StartZ = 55000 + (160000 - gRunGrassHalfRoundLength - 45000);
    public static float gRunGrass1800StartX = 32534.400390625f;
    public static float gRunGrass1800StartZ = 55000 + (180000 - gRunGrassHalfRoundLength - 45000);
    public static int gRunGrass2000StartX = 2228;
    /// <summary>
    /// Subtracts from 105000 the amount by which the leading term exceeds the fixed sum 45000 +
    /// 45242.703125 + 50000 + 45242.703125 = 185485.40625. For 200000 that excess is 14514.59375,
    /// so Z is 90485.40625. The 2200 and 2400 lines give 70485.40625 and 50485.40625, so here Z
    /// falls by 20000 per step, where the formula above rises.
    /// </summary>
    public static float gRunGrass2000StartZ = 105000 - (200000 - (45000 + gRunGrassHalfRoundLength + 50000 + gRunGrassHalfRoundLength));
    public static int gRunGrass2200StartX = 2228;
    public static float gRunGrass2200StartZ = 105000 - (220000 - (45000 + gRunGrassHalfRoundLength + 50000 + gRunGrassHalfRoundLength));
    public static int gRunGrass2400StartX = 2228;
    public static float gRunGrass2400StartZ = 105000 - (240000 - (45000 + gRunGrassHalfRoundLength + 50000 + gRunGrassHalfRoundLength));
    public static int gRunDirt1200StartX = 28377;
    /// <summary>
    /// Same shape as the grass 1200 formula with dirt figures: 55500 + (120000 - 32183.103515625 -
    /// 44500) comes to about 98816.9. The intermediate values need more bits than a float holds, so
    /// the last fractional digits are rounded.
    /// </summary>
    public static float gRunDirt1200StartZ = 55500 + (120000 - gRunDirtHalfRoundLength - 44500);
    public static int gRunDirt1650StartX = 6385;
    /// <summary>
    /// Dirt counterpart of the grass 2000 formula. The fixed sum 44500 + 32183.103515625 + 49000 +
    /// 32183.103515625 is about 157866.2, 165000 exceeds it by about 7133.8, and Z comes to about
    /// 97366.2. The 1800 and 2000 lines give about 82366.2 and 62366.2.
    /// </summary>
    public static float gRunDirt1650StartZ = 104500 - (165000 - (44500 + gRunDirtHalfRoundLength + 49000 + gRunDirtHalfRoundLength));
    public static int gRunDirt1800StartX = 6385;
    public static float gRunDirt1800StartZ = 104500 - (180000 - (44500 + gRunDirtHalfRoundLength + 49000 + gRunDirtHalfRoundLength));
    public static int gRunDirt2000StartX = 6385;
    public static float gRunDirt2000StartZ = 104500 - (200000 - (44500 + gRunDirtHalfRoundLength + 49000 + gRunDirtHalfRoundLength));
    public static int gRacSession;
    public static int gRacWT;
    public static int gRacClass;
    public static int gRacType;
    public static int gRacGroup;
    public static float gRacDistance;
    public static int gRacLand;
    public static int gRacWeather;
    public static long gRacRemainTime;
    public static long gRacLastTime;
    public static int gRacStatus;
    public static int gRacInt;
    public static int gRacUserControlHorse;
    public static float gRacControlLFStart;
    public static float gRacControlLFEnd;
    public static int gRacMode;
    public static int gRacTestMode;
    public static bool gRacControlView;
    public static int gRacCountDown;
    public static int gRacDelayCountDown;
    /// <summary>
    /// Sized by the literal 11 rather than by gNoofRacingHorse, so these two arrays keep 11 slots
    /// whatever the horse count is.
    /// </summary>
    public static float[] gRacFirstDistance = new float[11];
    public static float[] gRacLastDistance = new float[11];
    public static int gRacTempResult;
    /// <summary>
    /// From here on, most per-horse arrays are allocated once with gNoofRacingHorse + 1 slots. They
    /// run in parallel, so a single horse index must be used across all of them for their entries
    /// to describe one horse. Numeric arrays start at 0, bool arrays at false, and string and
    /// GameObject arrays at null.
    /// </summary>
    public static bool[] gRacComputerControl = new bool[gNoofRacingHorse + 1];
    public static long[] gRacUserID = new long[gNoofRacingHorse + 1];
    /// <summary>
    /// Entries are null until written. Concatenating a null entry yields an empty piece, but
    /// calling a member such as Length or Split on it throws NullReferenceException.
    /// </summary>
    public static string[] gRacUserName = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserChiName = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserEngName = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserJPName = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserLOCDesc1 = new string[gNoofRacingHorse + 1];
    public static int[] gRacUserJockeyLevel = new int[gNoofRacingHorse + 1];
    public static long[] gRacUserJockeyID = new long[gNoofRacingHorse + 1];
    public static string[] gRacUserJockeyName = new string[gNoofRacingHorse + 1];
    public static int[] gRacUserJockeyGrade = new int[gNoofRacingHorse + 1];
    public static long[] gRacUserJockeyPer = new long[gNoofRacingHorse + 1];
    public static long[] gRacUserG1 = new long[gNoofRacingHorse + 1];
    /// <summary>
    /// The current, previous and clicked action strings are stored side by side per horse. Nothing
    /// here copies one into another, so the caller must update each of them itself.
    /// </summary>
    public static string[] gRacUserAction = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserActionPrev = new string[gNoofRacingHorse + 1];
    public static string[] gRacUserActionClick = new string[gNoofRacingHorse + 1];
    public static int[] gRacUserActionLRClick = new int[gNoofRacingHorse + 1];
    public static float[] gRacUserActionClickFlag = new float[gNoofRacingHorse + 1];
    public static int[] gRacUserActionStopLR = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserImagePrev = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserImageNext = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserLeftImageCount = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserNoofLostG1 = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// Horse records from here to gRacHORTip4 share the index scheme of the user and jockey arrays
    /// above. Filling one array for a horse does not fill the others.
    /// </summary>
    public static long[] gRacHORID = new long[gNoofRacingHorse + 1];
    public static string[] gRacHORName = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORChiName = new string[gNoofRacingHorse + 1];
    public static string[] gRacHOREngName = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORJPName = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORClass = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORPoint = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORWT = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORRunningMethod = new int[gNoofRacingHorse + 1];
    public static string[] gRacHORBRunningMethod = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORRMPos = new int[gNoofRacingHorse + 1];
    public static float[] gRacHORDistance = new float[gNoofRacingHorse + 1];
    public static int[] gRacHORMinDistance = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORMaxDistance = new int[gNoofRacingHorse + 1];
    public static string[] gRacHORLocation = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORGoodGreenDistance = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORGoodDirtDistance = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORGoodRaceNo = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORGreen = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORDirt = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORRain = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHR = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHA = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHB = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHC = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHD = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORHair = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORAction = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORMaterial = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORCondition = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORSweat = new int[gNoofRacingHorse + 1];
    public static string[] gRacHORSweat1 = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORSweat2 = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORSweat3 = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORHead = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORLeg = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORCommentGroup = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORCommentNo = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// Is sized like the other per-horse arrays, so a horse index of 7 or more throws
    /// IndexOutOfRangeException here as anywhere else.
    /// </summary>
    public static int[] gRacPrediction = new int[gNoofRacingHorse + 1];
    public static long[] gRacHORLastRaceCount = new long[gNoofRacingHorse + 1];
    public static int[] gRacHORLastRaceNo = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserCap = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserBody = new int[gNoofRacingHorse + 1];
    public static int[] gRacUserSleeve = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORMaxSpeed = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBMaxSpeed = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORAddMaxSpeed = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTopPower = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBTopPower = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORAddTopPower = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORAge = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORStarting = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORControl = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTurnRound = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBoomLR = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORAcceptHit = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORLegend = new int[gNoofRacingHorse + 1];
    public static string[] gRacHORSex = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORPeriod = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORWeight = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBWeight1 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBWeight2 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTrain1 = new int[gNoofRacingHorse + 1];
    public static long[] gRacHORNoofTrain1 = new long[gNoofRacingHorse + 1];
    public static long[] gRacHORNoofTrain2 = new long[gNoofRacingHorse + 1];
    public static int[] gRacHORAllowTrain = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORBAllowTrain = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORNoofRace = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORNoofAPoint = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORIntRace = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORG1 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORG2 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORG3 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORClass1 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORFirst = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORSecond = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORThird = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORFourth = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORLost = new int[gNoofRacingHorse + 1];
    public static long[] gRacHORFatherID = new long[gNoofRacingHorse + 1];
    public static string[] gRacHORFather = new string[gNoofRacingHorse + 1];
    public static long[] gRacHORMotherID = new long[gNoofRacingHorse + 1];
    public static string[] gRacHORMother = new string[gNoofRacingHorse + 1];
    public static string[] gRacHORResultList = new string[gNoofRacingHorse + 1];
    public static int[] gRacHORStatus = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTip1 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTip2 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTip3 = new int[gNoofRacingHorse + 1];
    public static int[] gRacHORTip4 = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// Sized by the literal 7, which equals gNoofRacingHorse + 1 only while the horse count is 6.
    /// If that count changes, the replay arrays and gRacTime below keep their 7 slots.
    /// </summary>
    public static string[] gRacReplayTime = new string[7];
    public static string[] gRacReplayHorStr = new string[7];
    public static string[] gRacReplayVerStr = new string[7];
    public static string[] gRacReplayImageNoStr = new string[7];
    public static string[] gRacReplayCurSpeedStr = new string[7];
    public static string[] gRacReplayMaxSpeedStr = new string[7];
    public static string[] gRacReplayWind = new string[7];
    public static int gRacReplayCount;
    /// <summary>
    /// Also a literal 7, so it does not follow a change to gNoofRacingHorse.
    /// </summary>
    public static long[] gRacTime = new long[7];
    public static long gRacTotalTime;
    public static int gRacFastRecord;
    public static int gRacWinCredits;
    public static int gRacWinSpecialCredits;
    public static int gRacFullWinCredits;
    /// <summary>
    /// Per-horse run state starts here. The scalar counters in this block default to 0 or false,
    /// except gRacRunCount, which starts at 10.
    /// </summary>
    public static int[] gRacRunStandNo = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunImageNo = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunHor = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunVer = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunActualHor = new float[gNoofRacingHorse + 1];
    public static int[] gRacRunSortHor = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSortVer = new int[gNoofRacingHorse + 1];
    public static bool[] gRacRunFinish = new bool[gNoofRacingHorse + 1];
    public static int[] gRacRunResult = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// gRacRunTime and its six numbered variants are separate long arrays. Nothing in this class
    /// keeps them in step with one another.
    /// </summary>
    public static long[] gRacRunTime = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime1 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime2 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime3 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime4 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime5 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTime6 = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunLast100Speed = new long[gNoofRacingHorse + 1];
    public static float[] gRacRunLastHor = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunLastVer = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunLastSpeed = new float[gNoofRacingHorse + 1];
    public static long[] gRacRunNetworkCount = new long[gNoofRacingHorse + 1];
    public static float[] gRacRunTempHor = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunTempVer = new float[gNoofRacingHorse + 1];
    public static int[] gRacRunTempResult = new int[gNoofRacingHorse + 1];
    public static long[] gRacRunTempDiffTime = new long[gNoofRacingHorse + 1];
    public static long[] gRacRunTempActTime = new long[gNoofRacingHorse + 1];
    public static int gRacTimeStatus;
    public static float[] gRacRunCurSpeed = new float[gNoofRacingHorse + 1];
    /// <summary>
    /// One of the few run values with a non-zero default. Code that treats 0 as the starting value
    /// of a counter must not assume 0 here.
    /// </summary>
    public static int gRacRunCount = 10;
    public static int[] gRacRunRemainCount = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainSpeed = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainSpeedFlag = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainSpeedMod = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainLeft = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainLeftFlag = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainLeftMod = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainRight = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainRightFlag = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainRightMod = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainFrontNext = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainLeftNext = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunRemainRightNext = new float[gNoofRacingHorse + 1];
    /// <summary>
    /// Plain static storage: a value read later is whatever the most recent write left, from any
    /// caller.
    /// </summary>
    public static int gRacNoofComputerHorse;
    public static bool gRacRecFinishSignal;
    public static bool gRacHaveRunning;
    public static long gRacRunUserTime;
    public static float[] gRacRunCurMaxSpeed = new float[gNoofRacingHorse + 1];
    public static float[] gRacHORMaxPower = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunCurPower = new float[gNoofRacingHorse + 1];
    public static int[] gRacRunTopAddSpeed = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunTopPower = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunCurTopPower = new float[gNoofRacingHorse + 1];
    public static float gRacHorHitWeatherRM1;
    public static float gRacHorHitWeatherRM2;
    public static float gRacHorHitWeatherRM3;
    public static float gRacHorHitWeatherRM4;
    public static int gRacRunSideBetHorseNo;
    public static int gRacRunSideBetCredits;
    public static int[] gRacRunImageCount = new int[gNoofRacingHorse + 1];
    public static string[] gRacRunImageStr = new string[gNoofRacingHorse + 1];
    public static float gRunTempInterval;
    public static int[] gRacRunGateDelay = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunStoreGateDelay = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunLeftBoom = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunRightBoom = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunNoofBoom = new int[gNoofRacingHorse + 1];
    public static int gRacFastHorseMaxSpeed;
    public static int gRacSlowHorseMaxSpeed;
    public static int[] gRacRunAvgSpeedCurPart = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedCount = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast1 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed1 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast2 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed2 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast3 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed3 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast4 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed4 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast5 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed5 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeedFast6 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgSpeed6 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos1 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos2 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos3 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos4 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos5 = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAvgPos6 = new float[gNoofRacingHorse + 1];
    /// <summary>
    /// gRacRunDistance and gRacRoundDistance have 5 slots each, independent of the horse count.
    /// </summary>
    public static float[] gRacRunDistance = new float[5];
    public static int[] gRacRunWind = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSpeedStatus1 = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSpeedStatus2 = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSpeedStatus3 = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSpeedStatus4 = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunSpeedStatus5 = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunVerPos = new float[gNoofRacingHorse + 1];
    public static int[] gRacRunNoofStop = new int[gNoofRacingHorse + 1];
    public static long[] gRacRunWinDistance = new long[gNoofRacingHorse + 1];
    /// <summary>
    /// Stored as double while most run values are float, so an assignment from a float widens
    /// without loss, and copying back to a float needs a cast.
    /// </summary>
    public static double[] gRacRunWinPay = new double[gNoofRacingHorse + 1];
    public static float[] gRacRoundDistance = new float[5];
    /// <summary>
    /// The explicit false equals the default, so the field starts the same with or without the
    /// initializer.
    /// </summary>
    public static bool gRacUseSuperComHorse = false;
    public static float[] gRacHorRunningMethodAdj1 = new float[gNoofRacingHorse + 1];
    public static float[] gRacHorRunningMethodAdj2 = new float[gNoofRacingHorse + 1];
    public static int[] gRacHorRunningMethodPushPull = new int[gNoofRacingHorse + 1];
    public static float[] gRacHorRunningMethodAdj3 = new float[gNoofRacingHorse + 1];
    public static float[] gRacHorRunningMethodLeftMove = new float[gNoofRacingHorse + 1];
    public static float[] gRacHorRunningMethodAdj4 = new float[gNoofRacingHorse + 1];
    public static float[] gRacHorRunningMethodAdjHit = new float[gNoofRacingHorse + 1];
    public static string[] gRacHorTempClickRec = new string[gNoofRacingHorse + 1];
    public static string[] gRacHorTempLastClickLR = new string[gNoofRacingHorse + 1];
    public static int[] gRacComputerDefaultHitLR = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// The three Q arrays have 3 slots each, so index 3 and above throws even when the horse count
    /// is larger.
    /// </summary>
    public static int[] gRacRunQFNo = new int[3];
    public static int[] gRacRunQSNo = new int[3];
    public static double[] gRacRunQPay = new double[3];
    public static long[] gRacRunClickStop = new long[gNoofRacingHorse + 1];
    public static float[] gRacHORWinDistance = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAIWinnerStart = new float[gNoofRacingHorse + 1];
    public static int[] gRacRunAIWinner = new int[gNoofRacingHorse + 1];
    public static float[] gRacRunAIWinnerDis = new float[gNoofRacingHorse + 1];
    public static float[] gRacRunAIWinnerTempDis = new float[gNoofRacingHorse + 1];
    public static bool[] gHorseAnimationFirstTime = new bool[gNoofRacingHorse + 1];
    /// <summary>
    /// All fifteen gTH arrays have 108 slots, so one index reads one row across the table. Growing
    /// the table means changing every one of them.
    /// </summary>
    public static int[] gTHNo = new int[108];
    public static string[] gTHEngName = new string[108];
    public static string[] gTHChiName = new string[108];
    public static string[] gTHJPName = new string[108];
    public static int[] gTHHR = new int[108];
    public static int[] gTHHair = new int[108];
    public static int[] gTHMaxDistance = new int[108];
    public static int[] gTHMinDistance = new int[108];
    public static string[] gTHRunningMethod = new string[108];
    public static int[] gTHSpeed = new int[108];
    public static int[] gTHPower = new int[108];
    public static int[] gTHGreen = new int[108];
    public static int[] gTHDirt = new int[108];
    public static int[] gTHRain = new int[108];
    public static string[] gTHLocation = new string[108];
    public static int gCurSelHORNo;
    public static bool gMainViewOpen;
    public static int gTempSendDataTime;
    /// <summary>
    /// Sized by the horse count, unlike the gTH table they sit beside.
    /// </summary>
    public static int[] gRacTempSpeed = new int[gNoofRacingHorse + 1];
    public static int[] gRacTempPower = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// All five gJK arrays have 70 slots and form a parallel table in the same way as the gTH
    /// arrays.
    /// </summary>
    public static string[] gJKChiName = new string[70];
    public static string[] gJKEngName = new string[70];
    public static string[] gJKJPName = new string[70];
    public static int[] gJKLevel = new int[70];
    public static string[] gJKLocation = new string[70];
    public static float gJoyProInterval;
    public static bool lSendAction;
    public static int gRecActionTime;
    public static int lTempVolume;
    public static int lTempPen;
    /// <summary>
    /// Static references to scene objects outlive the scene that set them. After the object is
    /// destroyed, Unity's overloaded equality makes the field compare equal to null while the C#
    /// reference is still held, so the field has to be reassigned before it is used in a new scene.
    /// </summary>
    public static Camera gMainCamera;
    /// <summary>
    /// Vector3 is a value type. Assigning a component on the field itself changes the stored value,
    /// but changing a local copy read from it leaves the field as it was.
    /// </summary>
    public static Vector3 gMainCamPos;
    public static Vector3 gMainCamRot;
    public static Vector3 gMainCamLookAt;
    public static GameObject gMainLookAtObject;
    public static GameObject gGateObject;
    public static GameObject gTV5Object;
    public static GameObject gTV6Object;
    public static int lRegNo;
    public static int lHORNo;
    public static int gScreenShowPrev;
    public static int gScreenShow;
    /// <summary>
    /// gSep, gInd, gEnc and gUTF8 are fixed marker strings. gEnc and gUTF8 hold the same two
    /// characters in opposite order, so a text containing "[{[" contains both markers.
    /// </summary>
    public static string gSep = "~";
    public static string gInd = "|";
    public static string gEnc = "[{";
    public static string gUTF8 = "{[";
    /// <summary>
    /// A .NET custom numeric format. Each comma between digit placeholders turns on group
    /// separators, so 1234567 formats as 1,234,567 in a culture that groups with commas. The final
    /// 0 placeholder makes zero print as 0 instead of an empty string.
    /// </summary>
    public static string gFormatAmount = "###,###,###,##0";
    public static string gVersion;
    public static float gTimeElapsed;
    public static float gFPS;
    public static long gCredits;
    /// <summary>
    /// Each wait flag is paired with its own float counter. Setting a flag does not reset its
    /// counter, so whoever starts a wait has to clear the count as well.
    /// </summary>
    public static bool gFinishWait18;
    public static float gFinishWait18Count;
    public static bool gFinishWait3;
    public static float gFinishWait3Count;
    public static int gViewerMode;
    public static bool gFirstLoad;
    /// <summary>
    /// The horse, jockey and renderer arrays have gNoofRacingHorse + 1 slots and start as null.
    /// Each slot must be assigned before a component or transform is read from it.
    /// </summary>
    public static GameObject[] gRunHorse = new GameObject[gNoofRacingHorse + 1];
    public static GameObject[] gRunJockey = new GameObject[gNoofRacingHorse + 1];
    public static GameObject[] gRunHorseRenderer = new GameObject[gNoofRacingHorse + 1];
    public static GameObject[] gRunJockeyRenderer = new GameObject[gNoofRacingHorse + 1];
    /// <summary>
    /// The action name tables hold 12 and 18 entries. An action index of 12 or more on the horse
    /// table, or 18 or more on the jockey table, throws IndexOutOfRangeException.
    /// </summary>
    public static string[] gRunHorseAction = new string[12];
    public static string[] gRunJockeyAction = new string[18];
    /// <summary>
    /// The current and last action numbers are kept per horse in separate arrays, so a change can
    /// be found by comparing the two for the same index.
    /// </summary>
    public static int[] gRacRunHorseActionNo = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunJockeyActionNo = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunHorseLastActionNo = new int[gNoofRacingHorse + 1];
    public static int[] gRacRunJockeyLastActionNo = new int[gNoofRacingHorse + 1];
    /// <summary>
    /// Holds exactly two strings. Index 2 and above throws.
    /// </summary>
    public static string[] gGDArr = new string[2];
    public static string gRacStartTime;
    /// <summary>
    /// The three Ret/Noof pairs are independent statics. Each value stays as last written until
    /// some caller overwrites it.
    /// </summary>
    public static int gCRHRetHorseNo;
    public static int gCRHNoofRightHorse;
    public static int gCLHRetHorseNo;
    public static int gCLHNoofLeftHorse;
    public static int gCFHRetHorseNo;
    public static int gCFHNoofFrontHorse;
    public static bool gGateOpen;
    /// <summary>
    /// No array in this class is sized from this value.
    /// </summary>
    public static int gMaxShirt = 50;
}
