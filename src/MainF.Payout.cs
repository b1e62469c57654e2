/*
 * Draws the post-race result screen and runs its payout in stages: paid credits count into the
 * balance one at a time, then the level percentage animates toward its new value, then level-up
 * bonus credits count in. Draw_RacingResult both renders and advances this state on each GUI pass
 * and records the current stage in lFinishStep. CheckInputButton reads that stage, so a tap
 * finishes the current stage at once. At stage 4 a tap saves credits and placings and loads the
 * main menu. SaveHorseResult keeps a short history of finishing places for each horse in
 * PlayerPrefs, and Draw_SkipScreen slides two 1024-wide textures leftward.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	public virtual void Draw_RacingResult()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexPhoto, ScaleMode.StretchToFill, false);
		// The result overlay is drawn with alpha blending over the photo, so the photo shows
		// through its transparent areas.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexResult, ScaleMode.StretchToFill, true);
		// gRacRunResult is indexed by finishing place from 1 and holds the horse number, which
		// picks the number texture for first, second and third.
		GUI.DrawTexture(new Rect(PubF.ALeft(152), PubF.ATop(92), PubF.AWidth(32), PubF.AHeight(32)), TexBetW_no[RunV.gRacRunResult[1]], ScaleMode.StretchToFill, true);
		GUI.DrawTexture(new Rect(PubF.ALeft(152), PubF.ATop(207), PubF.AWidth(32), PubF.AHeight(32)), TexBetW_no[RunV.gRacRunResult[2]], ScaleMode.StretchToFill, true);
		GUI.DrawTexture(new Rect(PubF.ALeft(152), PubF.ATop(322), PubF.AWidth(32), PubF.AHeight(32)), TexBetW_no[RunV.gRacRunResult[3]], ScaleMode.StretchToFill, true);

		GUI.DrawTexture(new Rect(PubF.ALeft(191), PubF.ATop(432), PubF.AWidth(32), PubF.AHeight(32)), TexResultNo[RunV.gRacRunResult[1]], ScaleMode.StretchToFill, true);
		GUI.DrawTexture(new Rect(PubF.ALeft(172), PubF.ATop(490), PubF.AWidth(32), PubF.AHeight(32)), TexResultNo[RunV.gRacRunResult[1]], ScaleMode.StretchToFill, true);
		GUI.DrawTexture(new Rect(PubF.ALeft(210), PubF.ATop(490), PubF.AWidth(32), PubF.AHeight(32)), TexResultNo[RunV.gRacRunResult[2]], ScaleMode.StretchToFill, true);

		if (RunV.gLang == 1)
		{
			// GUI.matrix scales every following Label rect, so each language's offsets are in its
			// own scaled units, and the matrix stays in force until it is replaced.
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(1.2f), PubF.ATop(1.5f), 1));
			GUI.Label(new Rect(196, 48, 200, 30), RunV.gRacHOREngName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(196, 126, 200, 30), RunV.gRacHOREngName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(196, 204, 200, 30), RunV.gRacHOREngName[RunV.gRacRunResult[3]]);
		}
		else if (RunV.gLang == 2)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(1.6f), PubF.ATop(1.6f), 1));
			GUI.Label(new Rect(110, 46, 200, 30), RunV.gRacHORChiName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(110, 118, 200, 30), RunV.gRacHORChiName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(110, 190, 200, 30), RunV.gRacHORChiName[RunV.gRacRunResult[3]]);
		}
		else if (RunV.gLang == 3)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(0.9f), PubF.ATop(1.5f), 1));
			GUI.Label(new Rect(300, 48, 200, 30), RunV.gRacHORJPName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(300, 126, 200, 30), RunV.gRacHORJPName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(300, 204, 200, 30), RunV.gRacHORJPName[RunV.gRacRunResult[3]]);
		}

		// The second name column also has its own scale and offsets for each language; if gLang is
		// not 1, 2 or 3, neither column is drawn.
		if (RunV.gLang == 1)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(0.8f), PubF.ATop(1.2f), 1));
			GUI.Label(new Rect(720, 68, 200, 30), RunV.gRacUserEngName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(720, 162, 200, 30), RunV.gRacUserEngName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(720, 258, 200, 30), RunV.gRacUserEngName[RunV.gRacRunResult[3]]);
		}
		else if (RunV.gLang == 2)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(1.4f), PubF.ATop(1.5f), 1));
			GUI.Label(new Rect(370, 52, 200, 30), RunV.gRacUserChiName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(370, 129, 200, 30), RunV.gRacUserChiName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(370, 206, 200, 30), RunV.gRacUserChiName[RunV.gRacRunResult[3]]);
		}
		else if (RunV.gLang == 3)
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(0.8f), PubF.ATop(1.4f), 1));
			GUI.Label(new Rect(720, 56, 200, 30), RunV.gRacUserJPName[RunV.gRacRunResult[1]]);
			GUI.Label(new Rect(720, 138, 200, 30), RunV.gRacUserJPName[RunV.gRacRunResult[2]]);
			GUI.Label(new Rect(720, 219, 200, 30), RunV.gRacUserJPName[RunV.gRacRunResult[3]]);
		}

		GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		GUI.color = Color.white;
		GUI.Label(new Rect(185, 331, 100, 30), BetF.gBetWinPay[RunV.gRacRunResult[1]].ToString());
		// lQNo1 and lQNo2 index the two-dimensional Q pay and bet tables, alongside the win
		// figures for the winning horse.
		GUI.Label(new Rect(185, 376, 100, 30), BetF.gBetQPay[lQNo1, lQNo2].ToString());

		GUI.color = Color.yellow;
		GUI.Label(new Rect(251, 331, 100, 30), BetF.gBetWinBet[RunV.gRacRunResult[1]].ToString());
		GUI.Label(new Rect(313, 331, 100, 30), lUserTotalWin.ToString());

		GUI.Label(new Rect(251, 376, 100, 30), BetF.gBetQBet[lQNo1, lQNo2].ToString());
		GUI.Label(new Rect(313, 376, 100, 30), lUserTotalQ.ToString());

		// This is the payout still left to count in, so it shrinks on screen as coins are added
		// below.
		GUI.Label(new Rect(313, 415, 100, 30), lUserTotalTemp.ToString());

		// The matrix is reset to identity so Draw_Level and DisplayCredits receive unscaled
		// coordinates.
		GUI.matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
		MenuF.Draw_Level(lCurLevel, 582, 420, 64, 64);

		GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.ALeft(1.2f), PubF.ATop(1.3f), 1));
		GUI.color = Color.white;
		GUI.Label(new Rect(460, 367, 100, 30), "Lv "+lCurLevel.ToString());
		GUI.color = Color.green;
		GUI.Label(new Rect(460, 387, 100, 30), PubF.Round(lCurLevelPer,1).ToString() + "%");

		GUI.color = Color.yellow;
		// Once the level animation has reached its target, the bonus still to be paid is shown;
		// while it runs, the bonus accumulated so far is shown instead.
		if (lCurLevelPer==lNewLevelPer && lCurLevel==lNewLevel)
			GUI.Label(new Rect(460, 415, 100, 30), lLevelUpCredits.ToString());
		else
			GUI.Label(new Rect(460, 415, 100, 30), lCurLevelUpCredits.ToString());

		GUI.matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
		GUI.color = Color.white;
		MenuF.DisplayCredits(true);

		// While this delay is positive, the screen is drawn but no payout step advances.
		if (lTimeStartPaid > 0)
		{
			lTimeStartPaid -= RunV.gTimeElapsed;
			return;
		}
		
		// Elapsed time accumulates until a stage's interval passes; for example, 20 credits at one
		// per 150 ms take about three seconds.
		lTimeCount += RunV.gTimeElapsed;
		if (lUserTotalTemp > 0)
		{
			lFinishStep = 1;
			if (lTimeCount > 150)
			{
				// Coin sounds rotate through channels 0, 1 and 2 so they overlap, leaving channel
				// 3 to the announcer.
				if (lSoundChannel < 2) lSoundChannel++; else lSoundChannel = 0;
				SoundF.SoundPlay(lSoundChannel, SoundF.AudBETCoin, 0.8f, false);
				lUserTotalTemp--;
				MenuF.AddCredits(1);
				lTimeCount = 0;
				lUserTotalCount++;
			}
		}
		else if (lCurLevelPer!=lNewLevelPer || lCurLevel!=lNewLevel)
		{
			// Every 50 ms the percentage moves 0.1 toward the target; for example, going from 30.0
			// to 31.0 takes ten steps, about half a second.
			lFinishStep = 2;
			if (lTimeCount > 50)
			{
				if (lSoundChannel < 2) lSoundChannel++; else lSoundChannel = 0;
				SoundF.SoundPlay(lSoundChannel, SoundF.AudUpPer, 0.8f, false);

				// A downward step also requires lUpDownPer to be 2, and an upward step requires it
				// to be 1.
				if (lCurLevel > lNewLevel || (lCurLevel == lNewLevel && lCurLevelPer > lNewLevelPer))
					if (lUpDownPer == 2)
					{
						lCurLevelPer -= 0.1f;
						// At or below 0 the level drops by one and restarts at 99.9, but level 0
						// is a floor.
						if (lCurLevelPer <= 0)
						{
							lCurLevel--;
							lCurLevelPer = 99.9f;
							if (lCurLevel < 0)
							{
								lCurLevel = 0;
								lCurLevelPer = 0;
							}
						}
						// The clamp makes the values exactly equal, because repeated 0.1f steps
						// are inexact and the inequality test above might otherwise never turn
						// false.
						if (lCurLevel == lNewLevel && lCurLevelPer < lNewLevelPer) lCurLevelPer = lNewLevelPer;
					}

				if (lCurLevel < lNewLevel || (lCurLevel == lNewLevel && lCurLevelPer < lNewLevelPer))
					if (lUpDownPer == 1)
					{
						lCurLevelPer += 0.1f;
						if (lCurLevelPer >= 100)
						{
							lCurLevel++;
							lCurLevelPer = 0;
							// Bonus per level reached: 500 up to level 39, 1000 up to 99, and 2000
							// above that; for example, rising from 39 to 40 adds 1000.
							if (lCurLevel <= 39)
								lCurLevelUpCredits += 500;
							else if (lCurLevel <= 99)
								lCurLevelUpCredits += 1000;
							else
								lCurLevelUpCredits += 2000;
						}
						// Clamped to the target for the same float reason as the downward branch.
						if (lCurLevel == lNewLevel && lCurLevelPer > lNewLevelPer) lCurLevelPer = lNewLevelPer;
					}

				lTimeCount = 0;
			}
		}
		else if (lLevelUpCredits > 0)
		{
			// The level-up bonus counts in at one credit per 150 ms, like the payout.
			lFinishStep = 3;
			if (lTimeCount > 150)
			{
				if (lSoundChannel < 2) lSoundChannel++; else lSoundChannel = 0;
				SoundF.SoundPlay(lSoundChannel, SoundF.AudBETCoin, 0.8f, false);
				lLevelUpCredits--;
				MenuF.AddCredits(1);
				lTimeCount = 0;
			}
		}
		else
		{
			// All stages are done, and only a tap in CheckInputButton leaves the screen.
			lFinishStep = 4;
		}
	}

	public virtual void Draw_SkipScreen()
	{
		// Moves left by 2048 layout units over 2000 ms of elapsed time, so the full strip crosses
		// in about two seconds regardless of frame rate. ALeft scales it to the screen below.
		lSkipScreenLeft -= 2048 * (RunV.gTimeElapsed / 2000);
		// Once the first strip's left edge reaches 0, the second texture is drawn directly to its
		// right at +1024.
		if (lSkipScreenLeft <= 0) lSkipScreenNo = 2;
		GUI.DrawTexture(new Rect(PubF.ALeft(lSkipScreenLeft), 0, PubF.AWidth(1024), Screen.height), Texskip_screen01, ScaleMode.StretchToFill, true);
		if (lSkipScreenNo == 2)
			GUI.DrawTexture(new Rect(PubF.ALeft(lSkipScreenLeft + 1024), 0, PubF.AWidth(1024), Screen.height), Texskip_screen02, ScaleMode.StretchToFill, true);
	}

	public virtual void CheckInputButton()
	{
		Event anEvent = Event.current;
		// After an accepted tap, lPressHold is set to 1000 ms, and further taps on the photo are
		// ignored until it runs out.
		if (lPressHold > 0) lPressHold -= RunV.gTimeElapsed;

		if (!lExit)
		{
			// -100 marks no press; the button checks below receive this point when the mouse is
			// up.
			lPressPos.x = -100;
			lPressPos.y = -100;
			if (Input.GetMouseButton(0))
			{
				lPressPos.x = anEvent.mousePosition.x;
				lPressPos.y = anEvent.mousePosition.y;
			}
			else
			{
				PubF.gButLastStr = string.Empty;
				PubF.gButInterval = 0;
            }

			isPress = false;
			// While the photo is shown, any tap finishes one stage; otherwise only the sound
			// buttons respond.
			if (lShowPhoto && lPressHold <= 0)
			{
				if (lPressPos.x != -100)
				{
					lPressHold = 1000;
					if (lFinishStep == 1)
					{
						// The remaining payout is added in one go, and the next stage starts
						// animating on the following frames.
						MenuF.AddCredits(lUserTotalTemp);
						lUserTotalTemp = 0;
					}
					else if (lFinishStep == 2)
					{
						lCurLevelPer = lNewLevelPer;
						lCurLevel = lNewLevel;
					}
					else if (lFinishStep == 3)
					{
						// The bonus is paid and the stage is set to 4 within the same tap, so the
						// screen exits right away.
						MenuF.AddCredits(lLevelUpCredits);
						lLevelUpCredits = 0;
						lFinishStep = 4;
					}
					if (lFinishStep == 4)
					{
						// Credits and placings are saved before the scene load, and lExit stops
						// any further input handling.
						MenuF.SaveCredits();
						SaveHorseResult();
						// Menu setup is saved only if a sound toggle changed it.
						if (lSaveMenuSetup)
						{
							lSaveMenuSetup = false;
							MenuF.SaveMenuSetup();
						}
						Application.LoadLevel("MainMenu");
						lExit = true;
					}
				}
			}
			else
			{
				// The speaker toggle is offered only when gLang is 2; isPress keeps both buttons
				// from acting on the same frame.
				if ((!isPress) && RunV.gLang == 2 && PubF.isButton(ButSpeakOnOff, lPressPos.x, lPressPos.y, "SpeakOnOff", RunV.gTimeElapsed))
				{
					lSaveMenuSetup = true;
					// Muting the speaker stops the announcer's channel 3 right away; the sound toggle
					// stops channels 0 to 2.
					if (SoundF.gStopSpeaker == 1) SoundF.gStopSpeaker = 0; else { SoundF.gStopSpeaker = 1;  SoundF.AudSource[3].Stop(); }
					isPress = true;
				}

				if ((!isPress) && PubF.isButton(ButSoundOnOff, lPressPos.x, lPressPos.y, "SoundOnOff", RunV.gTimeElapsed))
				{
					lSaveMenuSetup = true;
					if (SoundF.gStopSound == 1) SoundF.gStopSound = 0; else { SoundF.gStopSound = 1;  SoundF.AudSource[0].Stop(); SoundF.AudSource[1].Stop();  SoundF.AudSource[2].Stop(); }
					isPress = true;
				}
			}
		}
	}

	public virtual void SaveHorseResult()
	{
		int place = 0;
		int horseNo = 0;
		string saveStr = null;
		// Places run from 1 up to the number of racing horses.
		for (place = 1; place <= RunV.gNoofRacingHorse; place++)
		{
			horseNo = RunV.gRacRunResult[place];
			saveStr = PlayerPrefs.GetString("R" + RunV.gRacHORID[horseNo].ToString(), string.Empty);
			// The new place is prepended and the string cut to its first 5 characters, under the
			// key "R" plus the horse ID. For example, stored "3152" with place 2 gives "23152"; a
			// two-digit place uses two of the five characters.
			PlayerPrefs.SetString("R" + RunV.gRacHORID[horseNo].ToString(), PubF.Left(place.ToString() + saveStr, 5));
		}
		// Writes all the updated entries to storage at once after the loop.
		PlayerPrefs.Save();
	}
}
