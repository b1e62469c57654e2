/*
 * Turns race data into per-frame presentation: replay frames become shared RunV positions and
 * speeds, crowd and running sounds ramp with elapsed time, payouts and records update when a race
 * ends, and each horse gets a shadow and hoof prints. getReplayRunningValue fills gRacRunHor,
 * gRacRunCurSpeed and related arrays, and SoundControl, Draw_HorseShadow and Draw_FootHole read
 * them back. lRunningSoundVolume is shared by every sound branch, so one ramp feeds both the
 * running and crowd clips. RacingResult_Start loads records from prefs before it changes and saves
 * them.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    public virtual void getReplayRunningValue()
    {
        int horseNo = 0;
        // An empty frame moves the counter forward once, unless it is already the last index. Two
        // empty frames in a row are not both skipped, and the else branch then ends the replay.
        // For example, with length 10 and count 9, an empty frame leaves the count at 9 and shows
        // the photo.
        if (lRunReplayHorStr[RunV.gRacReplayCount] == string.Empty && RunV.gRacReplayCount < (lRunReplayHorStr.Length - 1)) RunV.gRacReplayCount = checked(RunV.gRacReplayCount + 1);
        if (lRunReplayHorStr[RunV.gRacReplayCount] != string.Empty)
        {
            // Horses are numbered from 1, so index 0 of each RunV array is unused here.
            horseNo = 1;
            for (; horseNo <= RunV.gNoofRacingHorse; horseNo = checked(horseNo + 1))
            {
                // getData splits off the first field at gSep. The remainder is written back into
                // the frame, so horse horseNo+1 reads the next field. The five streams must therefore
                // list horses in the same order.
                RunV.gGDArr = PubF.getData(lRunReplayHorStr[RunV.gRacReplayCount], RunV.gSep);
                RunV.gRacRunHor[horseNo] = (float)double.Parse(RunV.gGDArr[0]);
                lRunReplayHorStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
                RunV.gGDArr = PubF.getData(lRunReplayVerStr[RunV.gRacReplayCount], RunV.gSep);
                RunV.gRacRunVer[horseNo] = (float)double.Parse(RunV.gGDArr[0]);
                lRunReplayVerStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
                RunV.gGDArr = PubF.getData(lRunReplayImageNoStr[RunV.gRacReplayCount], RunV.gSep);
                // The separator is added back, so the image field is kept in delimited form.
                RunV.gRacRunImageStr[horseNo] = RunV.gGDArr[0] + RunV.gSep;
                lRunReplayImageNoStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
                RunV.gGDArr = PubF.getData(lRunReplayCurSpeedStr[RunV.gRacReplayCount], RunV.gSep);
                RunV.gRacRunCurSpeed[horseNo] = (float)double.Parse(RunV.gGDArr[0]);
                lRunReplayCurSpeedStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
                RunV.gGDArr = PubF.getData(lRunReplayMaxSpeedStr[RunV.gRacReplayCount], RunV.gSep);
                // The checked cast throws OverflowException if the parsed value is outside int
                // range.
                RunV.gRacHORMaxSpeed[horseNo] = checked((int)double.Parse(RunV.gGDArr[0]));
                lRunReplayMaxSpeedStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
            }
            // The replay ends once the horse at sort position 3 reaches (gRacDistance + 20) * 100.
            // For example, a distance of 1000 gives 102000.
            if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[3]] < ((RunV.gRacDistance + 20) * 100)))
            {
                AdmobF.Admob_destroyBanner();
                lShowPhoto = true;
            }
        }
        else
        {
            // The frame is still empty after the single skip, so it is treated as the end of the
            // replay.
            AdmobF.Admob_destroyBanner();
            lShowPhoto = true;
        }
    }

    public virtual void SoundControl()
    {
        // The horse whose position drives crowd sound is the user's horse if one is controlled,
        // otherwise the leader at sort position 1 when there is no viewer focus, otherwise the
        // focused horse.
        if (RunV.gRacUserControlHorse > 0) lLastPeopleSoundHorNo = RunV.gRacUserControlHorse; else if (lRunViewerFocusHorse == 0) lLastPeopleSoundHorNo = RunV.gRacRunSortHor[1]; else lLastPeopleSoundHorNo = lRunViewerFocusHorse;
        if (RunV.gRacMode != 6 && SoundF.gSoundOpen && RunV.gRacStatus >= 8)
        {
            if (RunV.gRacUserControlHorse == 0)
            {
                // The ramp is 0.1 per 1000 units of gTimeElapsed, so an elapsed value of 16 adds
                // or removes 0.0016. The cap and floor are applied only on the call after the
                // volume crosses them, so the volume can overshoot 0.1 or drop below 0 for one
                // call.
                if (lRunningSoundUpDown == 1) if (lRunningSoundVolume >= 0.1f) lRunningSoundVolume = 0.1f; else lRunningSoundVolume += (0.1f * RunV.gTimeElapsed) * 0.001f; else if (lRunningSoundVolume > 0) lRunningSoundVolume -= (0.1f * RunV.gTimeElapsed) * 0.001f; else lRunningSoundVolume = 0;
                SoundF.SoundPlay(1, SoundF.AudHorseRun, lRunningSoundVolume, true);
            }
            // Crowd clips play from gRacRunDistance[4] up to the finish at gRacDistance * 100.
            // They reuse the same volume, now ramped at 0.2 per 1000 units and capped at 0.6.
            if ((RunV.gRacRunHor[lLastPeopleSoundHorNo] >= RunV.gRacRunDistance[4]) && RunV.gRacRunHor[lLastPeopleSoundHorNo] <= (RunV.gRacDistance * 100))
            {
                if (lRunningSoundVolume >= 0.6f) lRunningSoundVolume = 0.6f; else lRunningSoundVolume += (0.2f * RunV.gTimeElapsed) * 0.001f;
                SoundF.SoundPlay(2, SoundF.AudPeople1, lRunningSoundVolume, true);
                SoundF.SoundPlay(0, SoundF.AudPeople4, lRunningSoundVolume, true);
            }
            else if (RunV.gRacRunHor[lLastPeopleSoundHorNo] > (RunV.gRacDistance * 100))
            {
                // Past the finish the volume falls by 0.4 per 1000 units, and the clips are
                // refreshed only while it stays positive.
                lRunningSoundVolume -= (0.4f * RunV.gTimeElapsed) * 0.001f;
                if (lRunningSoundVolume > 0) { SoundF.SoundPlay(2, SoundF.AudPeople1, lRunningSoundVolume, true); SoundF.SoundPlay(0, SoundF.AudPeople4, lRunningSoundVolume, true); }
            }
        }
        else if (RunV.gRacMode == 6 && SoundF.gSoundOpen)
        {
            if (RunV.gRacRunHor[lLastPeopleSoundHorNo] <= (RunV.gRacDistance * 100))
            {
                // In mode 6 the volume is held at 0.3 before the finish, and gRacGroup picks the
                // background track.
                lRunningSoundVolume = 0.3f;
                if (RunV.gRacGroup > 0) SoundF.SoundPlay(1, SoundF.AudRunningBG3, lRunningSoundVolume, true); else SoundF.SoundPlay(1, SoundF.AudRunningBG2, lRunningSoundVolume, true);
            }
            else
            {
                // After the finish this mode fades out at the same rate as the crowd fade.
                lRunningSoundVolume -= (0.4f * RunV.gTimeElapsed) * 0.001f;
                if (lRunningSoundVolume >= 0) if (RunV.gRacGroup > 0) SoundF.SoundPlay(1, SoundF.AudRunningBG3, lRunningSoundVolume, true); else SoundF.SoundPlay(1, SoundF.AudRunningBG2, lRunningSoundVolume, true);
            }
        }
    }

    public virtual void RacingResult_Start()
    {
        lTimeCount = 0;
        lTimeStartPaid = 1000;
        lUserTotalWin = 0L;
        lUserTotalQ = 0L;
        lSoundChannel = 0;
        lFinishStep = 1;
        if (RunV.gRacRunResult[1] > RunV.gRacRunResult[2])
        {
            // The quinella pair is stored lower number first, so the BetF tables are indexed the
            // same way whatever the finishing order.
            lQNo1 = RunV.gRacRunResult[2];
            lQNo2 = RunV.gRacRunResult[1];
        }
        else
        {
            lQNo1 = RunV.gRacRunResult[1];
            lQNo2 = RunV.gRacRunResult[2];
        }
        // The win payout is pay times stake for the first-placed horse only.
        lUserTotalWin = checked((long)(BetF.gBetWinPay[RunV.gRacRunResult[1]]*BetF.gBetWinBet[RunV.gRacRunResult[1]]));
        lUserTotalWin = checked((long)Mathf.Floor((float)lUserTotalWin));
        lUserTotalQ = checked((long)(BetF.gBetQPay[lQNo1, lQNo2]*BetF.gBetQBet[lQNo1, lQNo2]));
        lUserTotalQ = checked((long)Mathf.Floor((float)lUserTotalQ));
        lUserTotalTemp = checked(lUserTotalWin + lUserTotalQ);
        lUserTotalCount = 0;
        MenuF.getRecordFromPrefs();
        // With no stake on either bet type, records are loaded but not counted or changed.
        if (BetF.gBetTotalWin + BetF.gBetTotalQ <= 0) return;
        MenuF.getRecordTop20FromPrefs();
        MenuF.gRecordNoofRace = checked(MenuF.gRecordNoofRace + 1L);
        // Only the net difference is added to the win or loss total; a break-even race changes
        // neither.
        if (BetF.gBetTotalWin + BetF.gBetTotalQ < checked(lUserTotalWin + lUserTotalQ))
            MenuF.gRecordTotalWin = checked((long)(MenuF.gRecordTotalWin + ((lUserTotalWin + lUserTotalQ) - (BetF.gBetTotalWin + BetF.gBetTotalQ))));
        else if (BetF.gBetTotalWin + BetF.gBetTotalQ > checked(lUserTotalWin + lUserTotalQ))
            MenuF.gRecordTotalLost = checked((long)(MenuF.gRecordTotalLost + ((BetF.gBetTotalWin + BetF.gBetTotalQ) - (lUserTotalWin + lUserTotalQ))));
        // The experience gained is the net profit, and it is divided by a divisor that grows with
        // the current level.
        float exp = checked(lUserTotalWin + lUserTotalQ) - (BetF.gBetTotalWin + BetF.gBetTotalQ);
        lOldLevel = MenuF.gRecordLevel;
        lOldLevelPer = MenuF.gRecordLevelPer;
        if (exp > 0)
        {
            // For example, level 5 with a net gain of 400 gives 400 / 20 = 20 percent.
            if (lOldLevel <= 2) exp /= 10; else if (lOldLevel <= 9) exp /= 20; else if (lOldLevel <= 19) exp /= 30; else if (lOldLevel <= 29) exp /= 40; else if (lOldLevel <= 39) exp /= 50; else if (lOldLevel <= 49) exp /= 60; else if (lOldLevel <= 59) exp /= 70; else if (lOldLevel <= 69) exp /= 80; else if (lOldLevel <= 79) exp /= 90; else if (lOldLevel <= 89) exp /= 100; else if (lOldLevel <= 99) exp /= 110; else if (lOldLevel <= 109) exp /= 130; else if (lOldLevel <= 119) exp /= 150; else if (lOldLevel <= 129) exp /= 170; else if (lOldLevel <= 139) exp /= 190; else exp /= 210;
        }
        else
            exp = 0;
        exp = PubF.Round(exp, 1);
        if (exp >= 0) lUpDownPer = 1; else lUpDownPer = 2;
        lNewLevelPer = lOldLevelPer + exp;
        lNewLevel = lOldLevel;
        lCurLevel = lOldLevel;
        lCurLevelPer = lOldLevelPer;
        lLevelUpCredits = 0;
        lCurLevelUpCredits = 0;
        // Each full 100 percent becomes one level and a credit bonus: 500 while the new level is
        // 39 or below, 1000 up to 99, and 2000 after that. For example, level 39 at 90 percent
        // plus 120 reaches level 41 at 10 percent and earns 2000 credits.
        if (lUpDownPer == 1)
            while (lNewLevelPer >= 100)
            {
                lNewLevelPer -= 100;
                lNewLevel = checked(lNewLevel + 1);
                if (lNewLevel <= 39)
                    lLevelUpCredits = checked(lLevelUpCredits + 500);
                else if (lNewLevel <= 99)
                    lLevelUpCredits = checked(lLevelUpCredits + 1000);
                else
                    lLevelUpCredits = checked(lLevelUpCredits + 2000);
            }
        else if (lUpDownPer == 2)
            for (; lNewLevelPer <= 0; lNewLevel = checked(lNewLevel - 1))
                lNewLevelPer += 100;
        // The level is clamped so it never drops below zero.
        if (lNewLevel < 0)
        {
            lNewLevel = 0;
            lNewLevelPer = 0;
        }
        lNewLevelPer = PubF.Round(lNewLevelPer, 1);
        MenuF.gRecordLevel = lNewLevel;
        MenuF.gRecordLevelPer = PubF.Round(lNewLevelPer, 1);
        MenuF.SaveRecordToPrefs();
        // Slot 20 of the top list is replaced when the win payout beats it. The list is reloaded
        // afterwards so the quinella check compares against the stored list.
        if (lUserTotalWin > MenuF.gRecordTopWin[20])
        {
            MenuF.gRecordTopType[20] = 1L;
            MenuF.gRecordTopPay[20] = BetF.gBetWinPay[RunV.gRacRunResult[1]];
            MenuF.gRecordTopBet[20] = checked((long)BetF.gBetWinBet[RunV.gRacRunResult[1]]);
            MenuF.gRecordTopWin[20] = lUserTotalWin;
            MenuF.SaveRecordTop20ToPrefs();
            MenuF.getRecordTop20FromPrefs();
        }
        if (lUserTotalQ > MenuF.gRecordTopWin[20])
        {
            MenuF.gRecordTopType[20] = 2L;
            MenuF.gRecordTopPay[20] = BetF.gBetQPay[lQNo1, lQNo2];
            MenuF.gRecordTopBet[20] = checked((long)BetF.gBetQBet[lQNo1, lQNo2]);
            MenuF.gRecordTopWin[20] = lUserTotalQ;
            MenuF.SaveRecordTop20ToPrefs();
        }
    }

    public virtual void Draw_HorseShadow(int lHorseNo)
    {
        int frameInterval = 0;
        // A horse that has not moved keeps its current shadow texture and is only repositioned.
        if (RunV.gRacRunHor[lHorseNo] > 0)
        {
            // Faster horses cycle shadow frames faster: a speed of 987 gives an interval of 250
            // instead of the default 400.
            if (RunV.gRacRunCurSpeed[lHorseNo] >= 990)
                frameInterval = 200;
            else if (RunV.gRacRunCurSpeed[lHorseNo] >= 985)
                frameInterval = 250;
            else if (RunV.gRacRunCurSpeed[lHorseNo] >= 980)
                frameInterval = 300;
            else if (RunV.gRacRunCurSpeed[lHorseNo] >= 975)
                frameInterval = 350;
            else
                frameInterval = 400;
            lShadowInterval[lHorseNo] += RunV.gTimeElapsed;
            if (lShadowInterval[lHorseNo] > frameInterval)
            {
                lShadowCount[lHorseNo] = checked(lShadowCount[lHorseNo] + 1);
                // The shadow cycles through frames 1 to 5.
                if (lShadowCount[lHorseNo] > 5) lShadowCount[lHorseNo] = 1;
                // The threshold is removed from the interval, so the leftover time carries over.
                lShadowInterval[lHorseNo] -= frameInterval;
            }
            ObjHorseShadow[lHorseNo].renderer.material.mainTexture = TexHorse_Shadow[lShadowCount[lHorseNo]];
        }
        // The shadow sits 0.01 above the horse so it is not hidden in the ground.
        ObjHorseShadow[lHorseNo].transform.position = new Vector3(RunV.gRunHorse[lHorseNo].transform.position.x, RunV.gRunHorse[lHorseNo].transform.position.y + 0.01f, RunV.gRunHorse[lHorseNo].transform.position.z);
        // The x, y and z rotation come from the horse, but the shadow's own w is kept.
        ObjHorseShadow[lHorseNo].transform.rotation = new Quaternion(RunV.gRunHorse[lHorseNo].transform.rotation.x, RunV.gRunHorse[lHorseNo].transform.rotation.y, RunV.gRunHorse[lHorseNo].transform.rotation.z, ObjHorseShadow[lHorseNo].transform.rotation.w);
    }

    public virtual void Draw_FootHole(int lHorseNo)
    {
        bool lDraw = true;
        // A print is placed at most once per 250 units of progress. The last position is updated
        // even if the next check then cancels the print.
        if (RunV.gRacRunHor[lHorseNo] - lOldHorseHor[lHorseNo] < 250) lDraw = false; else lOldHorseHor[lHorseNo] = RunV.gRacRunHor[lHorseNo];
        // When no horse is user-controlled, prints stop 2500 units past the finish.
        if (RunV.gRacUserControlHorse == 0 && RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] > ((RunV.gRacDistance * 100) + 2500)) lDraw = false;
        if (lDraw)
        {
            // The 30 print objects per horse form a ring, so each new print reuses the oldest one.
            lHorseHoleCur[lHorseNo] = checked(lHorseHoleCur[lHorseNo] + 1);
            if (lHorseHoleCur[lHorseNo] > 30) lHorseHoleCur[lHorseNo] = 1;
            GameObject footHole = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]];
            // Random.value can be 1, so the z offset is 0 to 0.4 in steps of 0.1, and at most 0.5.
            Vector3 position = new Vector3(RunV.gRunHorse[lHorseNo].transform.position.x, RunV.gRunHorse[lHorseNo].transform.position.y + 0.01f, RunV.gRunHorse[lHorseNo].transform.position.z - Mathf.Floor(UnityEngine.Random.value * 5) / 10);
            Quaternion rotation = new Quaternion(RunV.gRunHorse[lHorseNo].transform.rotation.x, RunV.gRunHorse[lHorseNo].transform.rotation.y, RunV.gRunHorse[lHorseNo].transform.rotation.z, footHole.transform.rotation.w);
            footHole.transform.position = position;
            footHole.transform.rotation = rotation;
        }
    }
}
