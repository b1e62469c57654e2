/*
 * Calls single rules of MainF, RunF and PubF with hand-set RunV values and checks what they
 * change. The constructor starts a race with a stake on horse 1, runs until gRacStatus reaches 8
 * and one more second, then keeps the race object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race's own rules, called on a race that has just left the gate.</summary>
public class RaceRulesTests
{
	readonly MainF Race;

	public RaceRulesTests()
	{
		Game.Launch();
		Game.StartRace(Game.Board.ButBetWin[1]);
		Assert.True(Game.RunUntil(() => RunV.gRacStatus == 8, 10));
		Player.Wait(1);
		Race = Game.Race;
	}

	[Fact]
	public void LookAtCallLeavesTheHorsesTurnLeanAndBumpAlone()
	{
		// The temp positions equal the current ones and a turn and bump are preset, so the second
		// call, with the flag set and the horse's own position, has state to leave unchanged.
		RunV.gRacRunTempVer[1] = RunV.gRacRunVer[1];
		RunV.gRacRunTempHor[1] = RunV.gRacRunHor[1];
		Race.lHorseLRRotY[1] = 1;
		RunV.gRacRunLeftBoom[1] = 2;
		Race.CalActualHorPosition(1, false, 0, 0, false, 0, 0);
		float[] lState = { Race.lHorseRot[1].y, Race.lHorseRot[1].z, Race.lHorseLRRotZ[1], Race.lHorseLRBoomZ[1], RunV.gRacRunLeftBoom[1] };
		Race.CalActualHorPosition(1, false, 0, 0, true, RunV.gRacRunHor[1], 0);
		Assert.Equal(lState, new[] { Race.lHorseRot[1].y, Race.lHorseRot[1].z, Race.lHorseLRRotZ[1], Race.lHorseLRBoomZ[1], RunV.gRacRunLeftBoom[1] });
	}

	[Fact]
	public void CameraSnapsIntoTheLastStretchShotOfA1600GrassRace()
	{
		RunV.gRacLand = 1;
		RunV.gRacDistance = 1600;
		Race.lRunViewerFocusHorse = 1;
		// Placed 45000 short of gRacLastDistance[10], one call from distance 0 switches straight
		// to shot 20 at 2800.
		RunV.gRacRunHor[1] = RunV.gRacLastDistance[10] - 45000;
		Race.lCCCurDistance = 0;
		Race.getViewerCam();
		Assert.Equal(20, Race.lCCStatus);
		Assert.Equal(2800, Race.lCCCurDistance);
	}

	[Fact]
	public void TimeLimitRanksUnfinishedHorsesAfterTheFinishersWithRisingTimes()
	{
		for (int lHorse = 1; lHorse <= 6; lHorse++)
		{
			RunV.gRacRunFinish[lHorse] = lHorse <= 3;
			RunV.gRacRunResult[lHorse] = lHorse <= 3 ? lHorse : 0;
			// Horses 1-3 finished before gRacLastTime in places 1-3; 4-6 must be given places 4-6
			// and times after horse 3.
			RunV.gRacRunTime[lHorse] = lHorse <= 3 ? RunV.gRacLastTime - 10 + lHorse : RunV.gRacLastTime + 10;
		}
		Race.StartCalRunning();
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, RunV.gRacRunResult.Skip(1));
		for (int lPlace = 2; lPlace <= 6; lPlace++)
			Assert.True(RunV.gRacRunTime[lPlace] > RunV.gRacRunTime[lPlace - 1], "place " + lPlace);
	}

	[Fact]
	public void BendScalesThePlannedSpeedDownByLane()
	{
		RunV.gRacLand = 3;
		RunV.gRacRunHor[1] = RunV.gRacRoundDistance[1] + 100;
		RunV.gRacRunVer[1] = 400;
		float lSpeed = 1000;
		RunF.ReduceSpeedRound(1, ref lSpeed);
		Assert.True(lSpeed < 1000 && lSpeed > 900, lSpeed.ToString());
	}

	[Fact]
	public void CombineTexStampsOnlyInsideTheDestination()
	{
		Texture2D lTo = new Texture2D(4, 4, TextureFormat.RGB24, false);
		Texture2D lFrom = new Texture2D(4, 4, TextureFormat.RGB24, false);
		lFrom.SetPixels(Enumerable.Repeat(Color.red, 16).ToArray());
		Color[] lPixels = PubF.CombineTex(lTo, lFrom, 2, 2).GetPixels();
		for (int lAt = 0; lAt < 16; lAt++)
			Assert.Equal(lAt % 4 >= 2 && lAt / 4 >= 2, lPixels[lAt].r == 1);
	}
}
