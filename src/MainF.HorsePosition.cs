public partial class MainF : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Advances one horse by one sub-step per call. A cycle spans gRacRunCount calls and is tracked
    /// by gRacRunRemainCount. When that counter is zero, the method reads the pending action,
    /// updates speed, power and side drift, and splits the cycle's forward and sideways totals into
    /// per-call shares. Every call then applies one share and decrements the counter. Positions in
    /// gRacRunHor use the same scale as gRacDistance * 100, which is the finish line.
    /// </summary>
    public virtual void getHorsePosition(int lHorseNo) {
        float frontMove = 0;
        float sideMove = 0;
        float speedLimit = 0;
        float startRatio = 0;
        float prevMaxSpeed = 0;
        float avgSpeed = 0;
        long startDistance = 0;
        int horseIndex = 0;
        // lisRound is reset on every call and rederived from position, so it marks whether the
        // horse is inside a curve span of gRacRoundDistance for this call. It is later passed to
        // ComputerControl and CalFrontMove.
        lisRound = false;

        // Races of 1000 never set the flag. Races from 2000 through 2400 have two curve spans, at
        // indexes 1–2 and 3–4. Every other length checks only the span from index 3 to 4. Both
        // ends of each span are inclusive.
        if (RunV.gRacDistance != 1000)
            if (!(RunV.gRacDistance < 2000) && !(RunV.gRacDistance > 2400)) {
                if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2])) lisRound = true; else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4])) lisRound = true;
            } else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4])) lisRound = true;
        // A new cycle starts here. The counter is refilled first, so the divisions by
        // gRacRunRemainCount further down use the full cycle length. Per-cycle side requests,
        // click state and collision levels are wiped, so each cycle starts from the current action
        // alone.
        if (RunV.gRacRunRemainCount[lHorseNo] == 0) {
            RunV.gRacRunRemainCount[lHorseNo] = RunV.gRacRunCount;
            RunV.gRacRunRemainLeft[lHorseNo] = 0;
            RunV.gRacRunRemainRight[lHorseNo] = 0;
            RunV.gRacUserActionLRClick[lHorseNo] = 0;
            // The side-action cooldown drops by one per cycle and is held at zero instead of going
            // negative.
            RunV.gRacUserActionStopLR[lHorseNo] = checked(RunV.gRacUserActionStopLR[lHorseNo] - 1);
            if (RunV.gRacUserActionStopLR[lHorseNo] < 0) RunV.gRacUserActionStopLR[lHorseNo] = 0;
            RunV.gRacRunLeftBoom[lHorseNo] = 0;
            RunV.gRacRunRightBoom[lHorseNo] = 0;
            string firstAction;

            string idleAction;

            string lastAction;

            // Actions are read only while the horse has not reached the finish. Past it, only the
            // slowdown and movement steps below run.
            if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100)) {
                // ComputerControl runs before the action is read, so it may write gRacUserAction
                // for this horse. The action string is then cut to its last two characters, and
                // only the first of them decides the branch.
                RunF.ComputerControl(lHorseNo, lisRound, RunV.gRacComputerControl[lHorseNo]);
                RunV.gRacUserAction[lHorseNo] = PubF.Right(RunV.gRacUserAction[lHorseNo], 2);
                // An image queued in gRacUserImageNext is shown this cycle and then consumed.
                RunV.gRacRunImageNo[lHorseNo] = RunV.gRacUserImageNext[lHorseNo];
                if (RunV.gRacUserImageNext[lHorseNo] > 0) RunV.gRacUserImageNext[lHorseNo] = 0;
                firstAction = PubF.Left(RunV.gRacUserAction[lHorseNo], 1);
                // An empty action stores a single space as the previous action, so the next
                // cycle's combination cannot end in a repeated code. In each branch, the
                // remembered previous code is joined to the current action, and ending in the same
                // digit twice selects the stronger variant.
                if (firstAction == string.Empty) RunV.gRacUserActionPrev[lHorseNo] = " "; else if (firstAction == "1") {
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    // This is the cap for AddSpeed: 80 below the current max past
                    // gRacRunDistance[4], and 50 below it up to and including that point.
                    if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4])) speedLimit = RunV.gRacRunCurMaxSpeed[lHorseNo] - 80; else speedLimit = RunV.gRacRunCurMaxSpeed[lHorseNo] - 50;
                    // From gRacRunDistance[4] on, every "1" takes the strong form: 19 to 22 speed
                    // for 5 top power. "11" is remembered, so a following "4" can pick a finish
                    // image.
                    if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])) {
                        RunV.gRacRunImageNo[lHorseNo] = 3;
                        RunF.AddSpeed(lHorseNo, 19 + UnityEngine.Mathf.Floor(UnityEngine.Random.value * 4), speedLimit);
                        RunF.ReduceTopPower(lHorseNo, 5);
                        RunV.gRacUserActionPrev[lHorseNo] = "11";
                    } else if (PubF.Right(lTempAction, 2) == "11") {
                        RunV.gRacRunImageNo[lHorseNo] = 3;
                        RunF.AddSpeed(lHorseNo, 19 + UnityEngine.Mathf.Floor(UnityEngine.Random.value * 4), speedLimit);
                        RunF.ReduceTopPower(lHorseNo, 5);
                        RunV.gRacUserActionPrev[lHorseNo] = "11";
                    } else {
                        RunV.gRacRunImageNo[lHorseNo] = 2;
                        // A single "1" before gRacFirstDistance[1] still gets the strong boost.
                        // Later it gives only 4 to 6 speed for 1 top power. The memory is cleared,
                        // so the next "1" counts as single again.
                        if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacFirstDistance[1])) {
                            RunF.AddSpeed(lHorseNo, 19 + UnityEngine.Mathf.Floor(UnityEngine.Random.value * 4), speedLimit);
                            RunF.ReduceTopPower(lHorseNo, 5);
                        } else {
                            RunF.AddSpeed(lHorseNo, 4 + UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3), speedLimit);
                            RunF.ReduceTopPower(lHorseNo, 1);
                        }
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    }
                } else if (firstAction == "2") {
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    if (PubF.Right(lTempAction, 2) == "22") {
                        // The long left image (6, held five cycles) restarts only when the image
                        // counter has run out or the shown image is not one of the left pair 5 and
                        // 6. Repeated presses therefore do not restart the animation.
                        if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || RunV.gRacUserImagePrev[lHorseNo] != 6 && RunV.gRacUserImagePrev[lHorseNo] != 5) {
                            RunV.gRacRunImageNo[lHorseNo] = 6;
                            RunV.gRacUserLeftImageCount[lHorseNo] = 5;
                            RunV.gRacUserImagePrev[lHorseNo] = 6;
                        }
                        // From gRacRoundDistance[4] on, the double left move is a flat 100. Inside
                        // the control window it depends on turning and speed. Elsewhere it is 80.
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[4])) sideMove = 100; else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd)) {
                            sideMove = 30;
                            // Example: gRacHORTurnRound 70 gives 30 + floor(30 / 2) = 45. At a
                            // speed within 50 of the current max, 60 more gives 105. This variant
                            // also costs 5 top power.
                            sideMove += UnityEngine.Mathf.Floor(checked(100 - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
                            if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo] - 50)) sideMove += 60; else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo] - 100)) sideMove += 50; else sideMove += 40;
                            RunF.ReduceTopPower(lHorseNo, 5);
                        } else sideMove = 80;
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    } else {
                        if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6) {
                            RunV.gRacRunImageNo[lHorseNo] = 5;
                            RunV.gRacUserLeftImageCount[lHorseNo] = 3;
                            RunV.gRacUserImagePrev[lHorseNo] = 5;
                        }
                        // A single left press gives 80 past gRacRoundDistance[4]. Inside the
                        // control window it gives 60 plus half the turning shortfall and costs 2
                        // top power. Otherwise it gives 40.
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[4])) sideMove = 80; else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd)) {
                            sideMove = 60;
                            sideMove += UnityEngine.Mathf.Floor(checked(100 - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
                            RunF.ReduceTopPower(lHorseNo, 2);
                        } else sideMove = 40;
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    }
                    RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] + sideMove;
                    // CheckLeftHorse returns how much of the request is possible, and the blocked
                    // remainder is bucketed into a collision level. Example: a request of 60 with
                    // 25 allowed leaves 35, which becomes 4. The tests run in order, so exactly 20
                    // gives 2 and exactly 40 gives 4. Under 10 gives 0.
                    RunV.gRacRunLeftBoom[lHorseNo] = checked((int)(sideMove - RunF.CheckLeftHorse(lHorseNo, sideMove)));
                    if (RunV.gRacRunLeftBoom[lHorseNo] >= 10 && RunV.gRacRunLeftBoom[lHorseNo] <= 20) RunV.gRacRunLeftBoom[lHorseNo] = 2; else if (RunV.gRacRunLeftBoom[lHorseNo] >= 20 && RunV.gRacRunLeftBoom[lHorseNo] <= 40) RunV.gRacRunLeftBoom[lHorseNo] = 4; else if (RunV.gRacRunLeftBoom[lHorseNo] >= 40 && RunV.gRacRunLeftBoom[lHorseNo] <= 60) RunV.gRacRunLeftBoom[lHorseNo] = 6; else if (RunV.gRacRunLeftBoom[lHorseNo] >= 60) RunV.gRacRunLeftBoom[lHorseNo] = 6; else RunV.gRacRunLeftBoom[lHorseNo] = 0;
                } else if (firstAction == "3") {
                    // Branch "3" mirrors "2" for the right side with images 7 and 8. Inside the
                    // control window its amounts (40 doubled, 20 single) do not depend on turning
                    // or speed.
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    if (PubF.Right(lTempAction, 2) == "33") {
                        if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || RunV.gRacUserImagePrev[lHorseNo] != 8 && RunV.gRacUserImagePrev[lHorseNo] != 7) {
                            RunV.gRacRunImageNo[lHorseNo] = 8;
                            RunV.gRacUserLeftImageCount[lHorseNo] = 5;
                            RunV.gRacUserImagePrev[lHorseNo] = 8;
                        }
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[4])) sideMove = 100; else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd)) {
                            sideMove = 40;
                            RunF.ReduceTopPower(lHorseNo, 5);
                        } else sideMove = 80;
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    } else {
                        if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || RunV.gRacUserImagePrev[lHorseNo] != 7 && RunV.gRacUserImagePrev[lHorseNo] != 8) {
                            RunV.gRacRunImageNo[lHorseNo] = 7;
                            RunV.gRacUserLeftImageCount[lHorseNo] = 3;
                            RunV.gRacUserImagePrev[lHorseNo] = 7;
                        }
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[4])) sideMove = 80; else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd)) {
                            sideMove = 20;
                            RunF.ReduceTopPower(lHorseNo, 2);
                        } else sideMove = 40;
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    }
                    RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] + sideMove;
                    // These are the same collision buckets as the left side, computed from
                    // CheckRightHorse.
                    RunV.gRacRunRightBoom[lHorseNo] = checked((int)(sideMove - RunF.CheckRightHorse(lHorseNo, sideMove)));
                    if (RunV.gRacRunRightBoom[lHorseNo] >= 10 && RunV.gRacRunRightBoom[lHorseNo] <= 20) RunV.gRacRunRightBoom[lHorseNo] = 2; else if (RunV.gRacRunRightBoom[lHorseNo] >= 20 && RunV.gRacRunRightBoom[lHorseNo] <= 40) RunV.gRacRunRightBoom[lHorseNo] = 4; else if (RunV.gRacRunRightBoom[lHorseNo] >= 40 && RunV.gRacRunRightBoom[lHorseNo] <= 60) RunV.gRacRunRightBoom[lHorseNo] = 6; else if (RunV.gRacRunRightBoom[lHorseNo] >= 60) RunV.gRacRunRightBoom[lHorseNo] = 6; else RunV.gRacRunRightBoom[lHorseNo] = 0;
                } else if (firstAction == "4") {
                    // lWinAction is reset each time, so a finish image chosen in an earlier cycle
                    // does not suppress this cycle's slowdown.
                    lWinAction = false;
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    // Past gRacLastDistance[1], when SortHorseHOR returns 1 for this horse, a
                    // remembered "55", "66" or "11" picks a finish image instead of braking. For
                    // "11", image 22 is used only from 9000 to 10000 past gRacLastDistance[1];
                    // otherwise image 19 is used.
                    if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[1]) && RunF.SortHorseHOR(lHorseNo) == 1) if (RunV.gRacUserActionPrev[lHorseNo] == "55") {
                        RunV.gRacRunImageNo[lHorseNo] = 20;
                        lWinAction = true;
                    } else if (RunV.gRacUserActionPrev[lHorseNo] == "66") {
                        RunV.gRacRunImageNo[lHorseNo] = 21;
                        lWinAction = true;
                    } else if (RunV.gRacUserActionPrev[lHorseNo] == "11") {
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[1] + 9000) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[1] + 10000)) RunV.gRacRunImageNo[lHorseNo] = 22; else RunV.gRacRunImageNo[lHorseNo] = 19;
                        lWinAction = true;
                    }
                    // Double "44" shows image 4 for three cycles and raises the stop counter. It
                    // drops speed by 4 from gRacControlLFStart up to gRacRunDistance[4]. Outside
                    // that window it drops speed by 8 to 10, but only before gRacRunDistance[3].
                    // It also costs 10 top power.
                    if (!lWinAction) if (PubF.Right(lTempAction, 2) == "44") {
                        RunV.gRacRunImageNo[lHorseNo] = 4;
                        RunV.gRacUserLeftImageCount[lHorseNo] = 3;
                        RunV.gRacUserImagePrev[lHorseNo] = 4;
                        RunV.gRacRunClickStop[lHorseNo] = checked(RunV.gRacRunClickStop[lHorseNo] + 1L);
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])) RunF.ReduceSpeed(lHorseNo, 4, 0); else if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3])) RunF.ReduceSpeed(lHorseNo, 8 + UnityEngine.Mathf.Floor(UnityEngine.Random.value * 3), 0);
                        RunF.ReduceTopPower(lHorseNo, 10);
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    } else {
                        // A single "4" uses the same position tests with smaller drops (2 or 4)
                        // and costs only 1 top power.
                        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])) RunF.ReduceSpeed(lHorseNo, 2, 0); else if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[3])) RunF.ReduceSpeed(lHorseNo, 4, 0);
                        RunF.ReduceTopPower(lHorseNo, 1);
                        RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
                    }
                } else if (firstAction == "5") {
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    // Repeating "5", or following a code ending in "6", counts as the double form:
                    // full click flag, image 10 and 10 top power, plus 5 more when switching from
                    // "6". A single press passes a third of the click flag and costs 7 top power,
                    // plus 3 when switching.
                    if (PubF.Right(lTempAction, 2) == "55" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6") {
                        RunV.gRacRunImageNo[lHorseNo] = 10;
                        RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 2, 2);
                        RunF.ReduceTopPower(lHorseNo, 10);
                        if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6") RunF.ReduceTopPower(lHorseNo, 5);
                        RunV.gRacUserActionPrev[lHorseNo] = "55";
                    } else {
                        RunV.gRacRunImageNo[lHorseNo] = 9;
                        RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo] / 3f, 2, 1);
                        RunF.ReduceTopPower(lHorseNo, 7);
                        if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6") RunF.ReduceTopPower(lHorseNo, 3);
                        RunV.gRacUserActionPrev[lHorseNo] = "5";
                    }
                } else if (firstAction == "6") {
                    // Branch "6" mirrors "5", with the argument after the click flag set to 1
                    // instead of 2 and images 11 and 12.
                    lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
                    if (PubF.Right(lTempAction, 2) == "66" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5") {
                        RunV.gRacRunImageNo[lHorseNo] = 12;
                        RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 1, 2);
                        RunF.ReduceTopPower(lHorseNo, 10);
                        if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5") RunF.ReduceTopPower(lHorseNo, 5);
                        RunV.gRacUserActionPrev[lHorseNo] = "66";
                    } else {
                        RunV.gRacRunImageNo[lHorseNo] = 11;
                        RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo] / 3f, 1, 1);
                        RunF.ReduceTopPower(lHorseNo, 7);
                        if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5") RunF.ReduceTopPower(lHorseNo, 3);
                        RunV.gRacUserActionPrev[lHorseNo] = "6";
                    }
                }
                // The remembered code is appended to a rolling history that keeps only its last
                // three characters; for example, "155" plus "5" becomes "555".
                RunV.gRacUserActionClick[lHorseNo] = RunV.gRacUserActionClick[lHorseNo] + RunV.gRacUserActionPrev[lHorseNo];
                RunV.gRacUserActionClick[lHorseNo] = PubF.Right(RunV.gRacUserActionClick[lHorseNo], 3);
                idleAction = PubF.Left(RunV.gRacUserAction[lHorseNo], 1);
                // With no action, a horse past position 2000 and before gRacRunDistance[4] may
                // still gain a small boost. This happens only when CheckFrontHorseDistance gives
                // at least 520.
                if (idleAction == string.Empty) if (!(RunV.gRacRunHor[lHorseNo] <= 2000) && !(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])) {
                    lSpAddSpeed = 0;
                    if (!(RunF.CheckFrontHorseDistance(lHorseNo) < 520)) {
                        // All four running methods use the same formula: 0.1 plus the share of
                        // control missing from 100. For example, gRacHORControl 80 gives 0.1 + 0.2
                        // = 0.3. Other running-method values leave the boost at zero.
                        if (RunV.gRacHORRunningMethod[lHorseNo] == 1) lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f); else if (RunV.gRacHORRunningMethod[lHorseNo] == 2) lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f); else if (RunV.gRacHORRunningMethod[lHorseNo] == 3) lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f); else if (RunV.gRacHORRunningMethod[lHorseNo] == 4) lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f);
                        // A further 0.1 applies strictly between gRacLastDistance[8] and
                        // gRacControlLFStart. Before gRacControlLFStart, 0.2 or 0.4 more applies
                        // when either side reports under 10 of room; the larger amount applies
                        // when gRacRunVer is 164 or less. The result is capped at 80 below the
                        // current max.
                        if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[8]) && !(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) lSpAddSpeed += 0.1f;
                        if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart)) if (RunF.CheckRightHorse(lHorseNo, 10) < 10 || !(RunF.CheckLeftHorse(lHorseNo, 10) >= 10)) if (!(RunV.gRacRunVer[lHorseNo] <= 164)) lSpAddSpeed += 0.2f; else lSpAddSpeed += 0.4f;
                        if (!(lSpAddSpeed <= 0)) RunF.AddSpeed(lHorseNo, lSpAddSpeed, RunV.gRacRunCurMaxSpeed[lHorseNo] - 80);
                    }
                }
                lastAction = PubF.Left(RunV.gRacUserAction[lHorseNo], 1);
                // Codes "1", "5" and "6" keep their speed. Any other code, or none, coasts down.
                // Before gRacRunDistance[4] it drops by 5 when above the base max minus 80.
                // Afterwards it drops by 20 when above the current max minus 150.
                if (lastAction == "1" || lastAction == "5" || lastAction == "6") {
                } else if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])) {
                    if (!(RunV.gRacRunCurSpeed[lHorseNo] <= checked(RunV.gRacHORMaxSpeed[lHorseNo] - 80))) RunF.ReduceSpeed(lHorseNo, 5, 0);
                } else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo] - 150)) RunF.ReduceSpeed(lHorseNo, 20, 0);
                // The action is consumed here, so it is read only once.
                RunV.gRacUserAction[lHorseNo] = string.Empty;
            }
            // Beyond finish + 5000 the horse brakes by 50 each cycle. Beyond finish + 10000
            // gRacRunWind is also set to 1.
            if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance * 100 + 5000)) RunF.ReduceSpeed(lHorseNo, 50, 0);
            if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance * 100 + 10000)) RunV.gRacRunWind[lHorseNo] = 1;
            // Order matters from here. Top power is adjusted from speed (only before
            // gRacRunDistance[4]), then max speed from top power. The exhausted-power check and
            // the average-speed sample therefore both see this cycle's values.
            RunF.BallOut(lHorseNo);
            prevMaxSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo];
            if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])) RunF.ChangeTopPowerDependonSpeed(lHorseNo);
            RunF.ChangeMaxSpeedDependonTopPower(lHorseNo);
            if (RunV.gRacRunCurPower[lHorseNo] <= 0 || !(RunV.gRacRunCurTopPower[lHorseNo] > 0)) RunF.ReduceSpeed(lHorseNo, 50, 0);
            // The sample is the current speed, capped at the current max minus 30. From
            // gRacLastDistance[4] on, the sample is always that cap.
            if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[4])) avgSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30; else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo] - 30)) avgSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30; else avgSpeed = RunV.gRacRunCurSpeed[lHorseNo];
            CalHorseRunAvgSpeed(lHorseNo, avgSpeed);
            // The current max is clamped into the band from base max minus 500 up to base max. If
            // it differs from the value saved before the power updates, speed drops by the old max
            // minus the new one; for example, 1800 to 1750 gives 50.
            if (!(RunV.gRacRunCurMaxSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo])) RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo]; else if (!(RunV.gRacRunCurMaxSpeed[lHorseNo] > checked(RunV.gRacHORMaxSpeed[lHorseNo] - 500))) RunV.gRacRunCurMaxSpeed[lHorseNo] = checked(RunV.gRacHORMaxSpeed[lHorseNo] - 500);
            if (prevMaxSpeed != RunV.gRacRunCurMaxSpeed[lHorseNo]) RunF.ReduceSpeed(lHorseNo, prevMaxSpeed - RunV.gRacRunCurMaxSpeed[lHorseNo], 0);
            // This cycle's distance starts as the current speed capped at the current max.
            // ReduceSpeedRound may then change it through the ref argument.
            RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo];
            if (!(RunV.gRacRunRemainSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo])) RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunCurMaxSpeed[lHorseNo];
            RunF.ReduceSpeedRound(lHorseNo, ref RunV.gRacRunRemainSpeed[lHorseNo]);
            // From position 2000 up to gRacFirstDistance[2], in every race except 1000, a
            // rightward request is topped up: by 50 for 1200, by 60 for 1650 and 2000, and by 10
            // otherwise. It adds to the existing amount only when that amount is below the figure,
            // so 30 becomes 80 in a 1200 race.
            if (RunV.gRacDistance != 1000 && !(RunV.gRacRunHor[lHorseNo] < 2000) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[2])) {
                if (RunV.gRacDistance == 1200) {
                    if (!(RunV.gRacRunRemainRight[lHorseNo] >= 50)) RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] + 50;
                } else if (RunV.gRacDistance == 1650 || RunV.gRacDistance == 2000) {
                    if (!(RunV.gRacRunRemainRight[lHorseNo] >= 60)) RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] + 60;
                } else if (!(RunV.gRacRunRemainRight[lHorseNo] >= 10)) RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] + 10;
            }
            // Current power drops according to the forward distance planned for this cycle.
            RunF.ReduceCurPower(lHorseNo, RunV.gRacRunRemainSpeed[lHorseNo]);
            // The image hold counter runs down by one per cycle. At zero, the next side press
            // restarts its image.
            if (RunV.gRacUserLeftImageCount[lHorseNo] > 0) RunV.gRacUserLeftImageCount[lHorseNo] = checked(RunV.gRacUserLeftImageCount[lHorseNo] - 1);
            // These calls get the pending side totals. The Next fields, read after them, can raise
            // those totals below. Past gRacRunDistance[4], when both sides have a pending Next
            // value, the right one is dropped.
            RunF.CalRightMove(lHorseNo, RunV.gRacRunRemainRight[lHorseNo], false, false);
            RunF.CalLeftMove(lHorseNo, RunV.gRacRunRemainLeft[lHorseNo], false, false);
            if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4]) && !(RunV.gRacRunRemainLeftNext[lHorseNo] <= 0) && !(RunV.gRacRunRemainRightNext[lHorseNo] <= 0)) RunV.gRacRunRemainRightNext[lHorseNo] = 0;
            // A pending forward extra is added to this cycle's distance up to gRacRunDistance[4]
            // and then cleared. Past that point it stays pending.
            if (!(RunV.gRacRunRemainFrontNext[lHorseNo] <= 0) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4])) {
                RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] + RunV.gRacRunRemainFrontNext[lHorseNo];
                RunV.gRacRunRemainFrontNext[lHorseNo] = 0;
            }
            // During the start phase, distance is pulled toward base max minus 300 until
            // startDistance, weighted by (startDistance - position) / startDistance. A higher
            // gRacHORStarting shortens the phase. For example, method 1 with gRacHORStarting 60
            // gives 1000 + (5000 - 3000) = 3000.
            if (RunV.gRacHORRunningMethod[lHorseNo] == 1) {
                startDistance = checked((long)(1000 + (5000 - RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
                if (!(RunV.gRacRunHor[lHorseNo] >= startDistance)) {
                    startRatio = (startDistance - RunV.gRacRunHor[lHorseNo]) / startDistance;
                    RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] - (RunV.gRacRunRemainSpeed[lHorseNo] - checked(RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * startRatio;
                }
            } else if (RunV.gRacHORRunningMethod[lHorseNo] == 2) {
                // Methods 2, 3 and 4 offset the same start term from gRacFirstDistance[1] by
                // -3000, +3000 and +8000 respectively.
                startDistance = checked((long)(RunV.gRacFirstDistance[1] - 3000 + (5000 - RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
                if (!(RunV.gRacRunHor[lHorseNo] >= startDistance)) {
                    startRatio = (startDistance - RunV.gRacRunHor[lHorseNo]) / startDistance;
                    RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] - (RunV.gRacRunRemainSpeed[lHorseNo] - checked(RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * startRatio;
                }
            } else if (RunV.gRacHORRunningMethod[lHorseNo] == 3) {
                startDistance = checked((long)(RunV.gRacFirstDistance[1] + 3000 + (5000 - RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
                if (!(RunV.gRacRunHor[lHorseNo] >= startDistance)) {
                    startRatio = (startDistance - RunV.gRacRunHor[lHorseNo]) / startDistance;
                    RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] - (RunV.gRacRunRemainSpeed[lHorseNo] - checked(RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * startRatio;
                }
            } else if (RunV.gRacHORRunningMethod[lHorseNo] == 4) {
                startDistance = checked((long)(RunV.gRacFirstDistance[1] + 8000 + (5000 - RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
                if (!(RunV.gRacRunHor[lHorseNo] >= startDistance)) {
                    startRatio = (startDistance - RunV.gRacRunHor[lHorseNo]) / startDistance;
                    RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] - (RunV.gRacRunRemainSpeed[lHorseNo] - checked(RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * startRatio;
                }
            }
            // The forward total is split into a per-call quotient and remainder. Example: 23 over
            // 5 calls gives quotient 4 and remainder 3, so the calls move 5, 5, 5, 4, 4. A zero or
            // negative total gives a zero share.
            if (!(RunV.gRacRunRemainSpeed[lHorseNo] <= 0)) {
                RunV.gRacRunRemainSpeedFlag[lHorseNo] = UnityEngine.Mathf.Floor(RunV.gRacRunRemainSpeed[lHorseNo] / RunV.gRacRunRemainCount[lHorseNo]);
                RunV.gRacRunRemainSpeedMod[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] % RunV.gRacRunRemainCount[lHorseNo];
            } else {
                RunV.gRacRunRemainSpeedFlag[lHorseNo] = 0;
                RunV.gRacRunRemainSpeedMod[lHorseNo] = 0;
            }
            // A larger pending Next value replaces the side total. Next is then cleared for the
            // following cycle.
            if (!(RunV.gRacRunRemainLeftNext[lHorseNo] <= RunV.gRacRunRemainLeft[lHorseNo])) RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeftNext[lHorseNo];
            RunV.gRacRunRemainLeftNext[lHorseNo] = 0;
            if (!(RunV.gRacRunRemainRightNext[lHorseNo] <= RunV.gRacRunRemainRight[lHorseNo])) RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRightNext[lHorseNo];
            RunV.gRacRunRemainRightNext[lHorseNo] = 0;
            // Opposite requests cancel: left 80 and right 30 leave left 50 and right 0. When both
            // are equal and positive, neither branch runs and both totals stay.
            if (!(RunV.gRacRunRemainLeft[lHorseNo] <= 0) && !(RunV.gRacRunRemainRight[lHorseNo] <= 0)) if (!(RunV.gRacRunRemainLeft[lHorseNo] <= RunV.gRacRunRemainRight[lHorseNo])) {
                RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] - RunV.gRacRunRemainRight[lHorseNo];
                RunV.gRacRunRemainRight[lHorseNo] = 0;
            } else if (!(RunV.gRacRunRemainRight[lHorseNo] <= RunV.gRacRunRemainLeft[lHorseNo])) {
                RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] - RunV.gRacRunRemainLeft[lHorseNo];
                RunV.gRacRunRemainLeft[lHorseNo] = 0;
            }
            // Each side total is split over the cycle in the same way as the forward distance.
            if (!(RunV.gRacRunRemainLeft[lHorseNo] <= 0)) {
                RunV.gRacRunRemainLeftFlag[lHorseNo] = UnityEngine.Mathf.Floor(RunV.gRacRunRemainLeft[lHorseNo] / RunV.gRacRunRemainCount[lHorseNo]);
                RunV.gRacRunRemainLeftMod[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] % RunV.gRacRunRemainCount[lHorseNo];
            } else {
                RunV.gRacRunRemainLeftFlag[lHorseNo] = 0;
                RunV.gRacRunRemainLeftMod[lHorseNo] = 0;
            }
            if (!(RunV.gRacRunRemainRight[lHorseNo] <= 0)) {
                RunV.gRacRunRemainRightFlag[lHorseNo] = UnityEngine.Mathf.Floor(RunV.gRacRunRemainRight[lHorseNo] / RunV.gRacRunRemainCount[lHorseNo]);
                RunV.gRacRunRemainRightMod[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] % RunV.gRacRunRemainCount[lHorseNo];
            } else {
                RunV.gRacRunRemainRightFlag[lHorseNo] = 0;
                RunV.gRacRunRemainRightMod[lHorseNo] = 0;
            }
        }
        // This runs on every call. Only one side moves per call, and left has priority while any
        // left amount remains. The remainder adds one extra unit to the earliest calls.
        if (!(RunV.gRacRunRemainLeft[lHorseNo] <= 0)) {
            sideMove = RunV.gRacRunRemainLeftFlag[lHorseNo];
            if (!(RunV.gRacRunRemainLeftMod[lHorseNo] <= 0)) {
                sideMove += 1;
                RunV.gRacRunRemainLeftMod[lHorseNo] = RunV.gRacRunRemainLeftMod[lHorseNo] - 1;
            }
            RunV.gRacRunRemainLeft[lHorseNo] = RunV.gRacRunRemainLeft[lHorseNo] - sideMove;
            if (!(sideMove <= 0)) RunF.HorseLeftMove(lHorseNo, sideMove, false);
        } else if (!(RunV.gRacRunRemainRight[lHorseNo] <= 0)) {
            sideMove = RunV.gRacRunRemainRightFlag[lHorseNo];
            if (!(RunV.gRacRunRemainRightMod[lHorseNo] <= 0)) {
                sideMove += 1;
                RunV.gRacRunRemainRightMod[lHorseNo] = RunV.gRacRunRemainRightMod[lHorseNo] - 1;
            }
            RunV.gRacRunRemainRight[lHorseNo] = RunV.gRacRunRemainRight[lHorseNo] - sideMove;
            if (!(sideMove <= 0)) RunF.HorseRightMove(lHorseNo, sideMove, false);
        }
        // The forward share is taken the same way. CalFrontMove runs only on the cycle's last
        // call, when the counter is 1.
        frontMove = RunV.gRacRunRemainSpeedFlag[lHorseNo];
        if (!(RunV.gRacRunRemainSpeedMod[lHorseNo] <= 0)) {
            frontMove += 1;
            RunV.gRacRunRemainSpeedMod[lHorseNo] = RunV.gRacRunRemainSpeedMod[lHorseNo] - 1;
        }
        RunV.gRacRunRemainSpeed[lHorseNo] = RunV.gRacRunRemainSpeed[lHorseNo] - frontMove;
        if (RunV.gRacRunRemainCount[lHorseNo] == 1) RunF.CalFrontMove(lHorseNo, frontMove, lisRound);
        // Between gRacLastDistance[2] and the finish, the forward step is replaced. Once a rate is
        // stored in gRacRunLast100Speed and the horse is past gRacLastDistance[1], that rate is
        // reused.
        if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[2]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacDistance * 100)) if (RunV.gRacRunLast100Speed[lHorseNo] > 0L && !(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[1])) frontMove = RunV.gRacRunLast100Speed[lHorseNo]; else {
            // remainSteps estimates how many calls gRacRunAIWinner[1] needs to finish at its
            // current per-call speed. The sentinel marks it as unset, and only the loop index
            // equal to that winner sets it.
            int remainSteps = -10000000;
            horseIndex = 1;
            for (; horseIndex <= RunV.gNoofRacingHorse; horseIndex = checked(horseIndex + 1)) if (horseIndex == RunV.gRacRunAIWinner[1]) if (remainSteps == -10000000 || !(UnityEngine.Mathf.Floor((RunV.gRacDistance * 100 - RunV.gRacRunHor[RunV.gRacRunAIWinner[1]]) / (RunV.gRacRunCurSpeed[RunV.gRacRunAIWinner[1]] / RunV.gRacRunCount)) >= remainSteps)) remainSteps = checked((int)UnityEngine.Mathf.Floor((RunV.gRacDistance * 100 - RunV.gRacRunHor[RunV.gRacRunAIWinner[1]]) / (RunV.gRacRunCurSpeed[RunV.gRacRunAIWinner[1]] / RunV.gRacRunCount)));
            // A horse listed in gRacRunAIWinner gets a step that reaches the finish plus its
            // offset in that many calls. The offset is gRacRunAIWinnerTempDis until it passes
            // gRacRunAIWinnerStart, then gRacRunAIWinnerDis. Example: finish 120000, offset 0,
            // position 118000 and 40 steps give 50. The step is capped at 100 and stored.
            if (remainSteps > 0) {
                horseIndex = 1;
                for (; horseIndex <= RunV.gNoofRacingHorse; horseIndex = checked(horseIndex + 1)) if (lHorseNo == RunV.gRacRunAIWinner[horseIndex]) {
                    if (!(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunAIWinnerStart[horseIndex])) frontMove = (RunV.gRacDistance * 100 + RunV.gRacRunAIWinnerTempDis[horseIndex] - RunV.gRacRunHor[lHorseNo]) / remainSteps; else frontMove = (RunV.gRacDistance * 100 + RunV.gRacRunAIWinnerDis[horseIndex] - RunV.gRacRunHor[lHorseNo]) / remainSteps;
                    if (!(frontMove <= 100)) frontMove = 100;
                    RunV.gRacRunLast100Speed[lHorseNo] = checked((long)frontMove);
                    break;
                }
            }
        }
        // The step is applied on every call. The counter decrement ends the sub-step, and when the
        // counter reaches zero the next call starts a new cycle.
        RunF.HorseFrontMove(lHorseNo, frontMove);
        RunV.gRacRunRemainCount[lHorseNo] = checked(RunV.gRacRunRemainCount[lHorseNo] - 1);
    }
}
