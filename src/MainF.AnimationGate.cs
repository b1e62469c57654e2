/*
 * Drives the per-horse visuals and the race timeline of a horse race scene. ChangeAnimationAction
 * picks horse and jockey clips from each horse's state, and uses CheckHorseAnimationIsPlay so that
 * a new clip starts only after the horse's current clip has ended. ChangeAnimationSpeed then sets
 * the playback rate of whichever clip numbers were stored last. SetGatePos places the starting
 * gate and SetCamfocusVector places the chase camera, and both convert track coordinates to world
 * units by swapping x and z, negating one and dividing by 100. CalHorsePos is a state machine on
 * RunV.gRacMode and RunV.gRacStatus that runs the gate countdown, the live race in fixed steps and
 * the replay.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour {
    
    /// <summary>
    /// Chooses clips for one horse by its run distance RunV.gRacRunHor. Above zero, it maps
    /// RunV.gRacRunImageNo to horse and jockey action numbers; otherwise it picks a random standing
    /// clip. The numbers go into gRacRunHorseActionNo and gRacRunJockeyActionNo, which
    /// ChangeAnimationSpeed reads to find the clip whose speed to set.
    /// </summary>
    public virtual void ChangeAnimationAction(int lHorseNo) {
        if (RunV.gRacRunHor[lHorseNo] > 0) {
            // gHorseAnimationFirstTime is set by the standing branch below. The first call after
            // the horse starts moving stops the standing clips, so the check that follows finds
            // nothing playing and a running clip is chosen at once.
            if (RunV.gHorseAnimationFirstTime[lHorseNo]) {
                RunV.gRunHorse[lHorseNo].animation.Stop();
                RunV.gRunJockey[lHorseNo].animation.Stop();
                RunV.gHorseAnimationFirstTime[lHorseNo] = false;
            }
            // A new clip is chosen only when no horse clip 1 to 11 is playing, so the current clip
            // always plays out. The jockey's clip is not checked and changes together with the
            // horse's.
            if (!CheckHorseAnimationIsPlay(lHorseNo)) {
                // Image numbers 2 to 8 give the same action number to horse and jockey. Images 9
                // to 12 keep horse action 8 and pair it with jockey actions 12 down to 9.
                if (RunV.gRacRunImageNo[lHorseNo] == 2) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 2;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 2;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 3) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 4) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 3;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 3;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 5) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 4;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 4;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 6) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 5;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 5;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 7) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 6;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 6;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 8) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 7;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 7;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 9) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 12;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 10) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 11) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 10;
                } else if (RunV.gRacRunImageNo[lHorseNo] == 12) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 9;
                } else {
                    // For any other image number, horse action 8 is chosen once the horse has
                    // passed RunV.gRacRunDistance[4], and action 1 before that.
                    if (RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4]) {
                        RunV.gRacRunHorseActionNo[lHorseNo] = 8;
                        RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
                    } else {
                        RunV.gRacRunHorseActionNo[lHorseNo] = 1;
                        RunV.gRacRunJockeyActionNo[lHorseNo] = 1;
                    }
                }
                // The 0.02 second cross-fade blends from whatever clip was last playing into the
                // chosen one.
                RunV.gRunHorse[lHorseNo].animation.CrossFade(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]], 0.02f);
                RunV.gRunJockey[lHorseNo].animation.CrossFade(RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]], 0.02f);
            }
        } else {
            if (!CheckHorseAnimationIsPlay(lHorseNo)) {
                // Random.value lies in 0 to 1 inclusive, so this gives 1 to 5, or 6 when the value
                // is exactly 1; both 1 and 6 fall to the last branch (horse 9, jockey 13). For
                // example, a value of 0.45 gives floor(2.25) + 1 = 3, which means horse 9 with
                // jockey 15.
                float lRandomValue = Mathf.Floor(UnityEngine.Random.value * 5) + 1;
                
                if (lRandomValue == 2) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 10;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 14;
                } else if (lRandomValue == 3) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 9;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 15;
                } else if (lRandomValue == 4) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 9;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 16;
                } else if (lRandomValue == 5) {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 11;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 17;
                } else {
                    RunV.gRacRunHorseActionNo[lHorseNo] = 9;
                    RunV.gRacRunJockeyActionNo[lHorseNo] = 13;
                }
                RunV.gRunHorse[lHorseNo].animation.CrossFade(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]], 0.02f);
                RunV.gRunJockey[lHorseNo].animation.CrossFade(RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]], 0.02f);
                // Marks the horse so that, once it starts running, the first running call stops
                // this standing clip.
                RunV.gHorseAnimationFirstTime[lHorseNo] = true;
            }
        }
    }
    
    /// <summary>
    /// Reports whether any of the horse's clips RunV.gRunHorseAction[1] to [11] is playing. Index 0
    /// is never tested and the jockey is not checked.
    /// </summary>
    public virtual bool CheckHorseAnimationIsPlay(int lHorseNo) {
        bool lPlaying = false;
        int i = 0;

        for (i = 1; i <= 11; i++) {
            if (RunV.gRunHorse[lHorseNo].animation.IsPlaying(RunV.gRunHorseAction[i])) {
                lPlaying = true;
                break;
            }
        }
        return lPlaying;
    }
    
    /// <summary>
    /// lSpeed stays 0 when no branch applies, and that value then becomes the clip's playback
    /// speed. One such case is a computer horse with zero max or current speed outside statuses 5
    /// to 7.
    /// </summary>
    public virtual void ChangeAnimationSpeed(int lHorseNo) {
        float lSpeed = 0;
        if (lHorseNo == RunV.gRacUserControlHorse) {
            if (RunV.gRacMode >= 8) {
                lSpeed = 1.15f;
            } else {
                lSpeed = 1.2f;
            }
        } else if (RunV.gRacStatus >= 5 && RunV.gRacStatus <= 7) {
            // Random.value * 3 / 10 gives each horse a rate of 1.0 to 1.3 during statuses 5 to 7.
            lSpeed = 1 + UnityEngine.Random.value * 3 / 10;
        } else if (RunV.gRacHORMaxSpeed[lHorseNo] > 0) {
            if (RunV.gRacRunCurSpeed[lHorseNo] > 0) {
                // Maps current speed linearly onto 1.05 to 1.35, at 0.3 per 200 units. A current
                // speed of 900 gives 1.35 - 100/200*0.3 = 1.2; 800 or below clamps to 1.05, and
                // 1000 or above clamps to 1.35.
                lSpeed = 1.35f - (1000 - RunV.gRacRunCurSpeed[lHorseNo]) / 200f * 0.3f;
                if (lSpeed > 1.35f) {
                    lSpeed = 1.35f;
                } else if (lSpeed < 1.05f) {
                    lSpeed = 1.05f;
                }
            }
        }

        // Action number 0 means no clip has been chosen yet, so nothing is indexed. Only the
        // currently chosen clip's speed changes; other clips keep any earlier speed.
        if (RunV.gRacRunHorseActionNo[lHorseNo] > 0) RunV.gRunHorse[lHorseNo].animation[RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]]].speed = lSpeed;
        if (RunV.gRacRunJockeyActionNo[lHorseNo] > 0) RunV.gRunJockey[lHorseNo].animation[RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]]].speed = lSpeed;
    }
    
    /// <summary>
    /// Places the chase camera lDiffDistance behind lVec along heading lAngle, in degrees.
    /// lRunCurCamMove adds lSpeed yaw offset.
    /// </summary>
    public virtual void SetCamfocusVector(Vector3 lVec, float lAngle, float lDiffDistance, float lY) {
        Vector3 lFocus = new Vector3();
        // Eases the yaw offset lRunCurCamMove toward lRunCamMove at 150 per second of gTimeElapsed
        // milliseconds, clamping so it never overshoots. With 20 ms elapsed, it moves by 3.
        if (lRunCurCamMove > lRunCamMove) {
            lRunCurCamMove = lRunCurCamMove - 150 * RunV.gTimeElapsed * 0.001f;
            if (lRunCurCamMove < lRunCamMove) {
                lRunCurCamMove = lRunCamMove;
            }
        } else if (lRunCurCamMove < lRunCamMove) {
            lRunCurCamMove = lRunCurCamMove + 150 * RunV.gTimeElapsed * 0.001f;
            if (lRunCurCamMove > lRunCamMove) {
                lRunCurCamMove = lRunCamMove;
            }
        }
        // The angle is turned into radians after subtracting 180, so lDiffDistance is measured
        // opposite the heading. For lAngle 180, sin 0 = 0 and cos 0 = 1, so the focus is
        // lDiffDistance below lVec along z.
        lFocus.x = lVec.x - lDiffDistance * Mathf.Sin((lAngle - 180) / 180f * RunV.gPI);
        lFocus.z = lVec.z - lDiffDistance * Mathf.Cos((lAngle - 180) / 180f * RunV.gPI);
        if (lControlHorseCamNo == 1) {
            // Track coordinates become world units by x = z / 100 and z = -x / 100, the same
            // mapping SetGatePos uses. Camera 1 sits higher (300 rather than 220, plus lY) with a
            // flatter 10 degree pitch instead of 14.
            RunV.gMainCamPos.x = lFocus.z / 100f;
            RunV.gMainCamPos.y = (300 + lY) / 100f;
            RunV.gMainCamPos.z = lFocus.x * -1 / 100f;
            RunV.gMainCamRot.x = 10;
            RunV.gMainCamRot.y = lAngle + lRunCurCamMove - 270;
            RunV.gMainCamRot.z = 0;
        } else {
            RunV.gMainCamPos.x = lFocus.z / 100f;
            RunV.gMainCamPos.y = (220 + lY) / 100f;
            RunV.gMainCamPos.z = lFocus.x * -1 / 100f;
            RunV.gMainCamRot.x = 14;
            RunV.gMainCamRot.y = lAngle + lRunCurCamMove - 270;
            RunV.gMainCamRot.z = 0;
        }

        Camera.mainCamera.transform.position = RunV.gMainCamPos;
        Camera.mainCamera.transform.eulerAngles = RunV.gMainCamRot;
        Camera.mainCamera.fieldOfView = 25;
    }
    
    /// <summary>
    /// Looks up the gate by scene name, tilts it, starts its looping idle clip and places it at the
    /// start point for the current land and distance. Only land 1 with distances 1000 to 2400 in
    /// steps of 200, and land 3 with 1200, 1650, 1800 or 2000, set lGatePos. Any other pair leaves
    /// lGatePos as it was and skips the extra yaw.
    /// </summary>
    public virtual void SetGatePos() {
        // GameObject.Find returns null when no active object has this name, and the next line
        // would then throw.
        RunV.gGateObject = GameObject.Find("PlayGround_HK_StartPointGate");
        // Resetting to identity first makes the x tilt of 270 and the later yaw turns absolute
        // rather than added to a previous placement. Calling this again therefore gives the same
        // pose.
        RunV.gGateObject.transform.rotation = Quaternion.identity;
        Vector3 lAngles = RunV.gGateObject.transform.eulerAngles;
        lAngles.x = lAngles.x + 270;
        RunV.gGateObject.transform.eulerAngles = lAngles;

        // OpenGate plays once and stops. Idle loops until CalHorsePos stops it and plays OpenGate
        // at the end of the countdown.
        RunV.gGateObject.animation["idle"].wrapMode = WrapMode.Loop;
        RunV.gGateObject.animation["OpenGate"].wrapMode = WrapMode.Once;
        RunV.gGateObject.animation.Play("idle");

        switch (RunV.gRacLand) {
            case 1:
            switch ((int) RunV.gRacDistance) {
                case 1000:
                // Each start point is shifted 140 along z. The -140 cases turn the gate 90 degrees
                // and the +140 cases 270 degrees, so the two groups face opposite ways.
                lGatePos = new Vector3(RunV.gRunGrass1000StartX, 0, RunV.gRunGrass1000StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1200:
                lGatePos = new Vector3(RunV.gRunGrass1200StartX, 0, RunV.gRunGrass1200StartZ + 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 270, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1400:
                lGatePos = new Vector3(RunV.gRunGrass1400StartX, 0, RunV.gRunGrass1400StartZ + 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 270, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1600:
                lGatePos = new Vector3(RunV.gRunGrass1600StartX, 0, RunV.gRunGrass1600StartZ + 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 270, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1800:
                lGatePos = new Vector3(RunV.gRunGrass1800StartX, 0, RunV.gRunGrass1800StartZ + 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 270, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 2000:
                lGatePos = new Vector3(RunV.gRunGrass2000StartX, 0, RunV.gRunGrass2000StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 2200:
                lGatePos = new Vector3(RunV.gRunGrass2200StartX, 0, RunV.gRunGrass2200StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 2400:
                lGatePos = new Vector3(RunV.gRunGrass2400StartX, 0, RunV.gRunGrass2400StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
            }
            break;

            case 3:
            switch ((int) RunV.gRacDistance) {
                case 1200:
                lGatePos = new Vector3(RunV.gRunDirt1200StartX, 0, RunV.gRunDirt1200StartZ + 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 270, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1650:
                lGatePos = new Vector3(RunV.gRunDirt1650StartX, 0, RunV.gRunDirt1650StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 1800:
                lGatePos = new Vector3(RunV.gRunDirt1800StartX, 0, RunV.gRunDirt1800StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
                        
                case 2000:
                lGatePos = new Vector3(RunV.gRunDirt2000StartX, 0, RunV.gRunDirt2000StartZ - 140);
                RunV.gGateObject.transform.eulerAngles = new Vector3(RunV.gGateObject.transform.eulerAngles.x, RunV.gGateObject.transform.eulerAngles.y + 90, RunV.gGateObject.transform.eulerAngles.z);
                break;
            }
            break;
        }

        // Transform.position returns a copy of the vector, so each component is changed on a local
        // copy and written back. The result maps x = z / 100, y = y / 100 (0 here) and z = -x /
        // 100, as the camera does.
        Vector3 lPosition = RunV.gGateObject.transform.position;
        lPosition.x = lGatePos.z / 100;
        RunV.gGateObject.transform.position = lPosition;
        lPosition = RunV.gGateObject.transform.position;
        lPosition.y = lGatePos.y / 100;
        RunV.gGateObject.transform.position = lPosition;
        lPosition = RunV.gGateObject.transform.position;
        lPosition.z = lGatePos.x / -100;
        RunV.gGateObject.transform.position = lPosition;
        lAngles = RunV.gGateObject.transform.eulerAngles;
        // The final 90 degree yaw turn applies in every case, including when no case matched.
        lAngles.y = lAngles.y - 90;
        RunV.gGateObject.transform.eulerAngles = lAngles;
    }
    
    /// <summary>
    /// Advances the race by one frame of RunV.gTimeElapsed. Modes 6 and 7 play back stored steps
    /// through getReplayRunningValue. In mode 8 the live race moves through status 4, then 6 (a
    /// 3000 ms wait), 7 (a 4000 ms countdown ending in OpenGate), 8 (racing) and 9 (results, then
    /// replay mode).
    /// </summary>
    public virtual void CalHorsePos() {
        if (RunV.gRacMode == 6 || RunV.gRacMode == 7) {
            if (RunV.gRacStatus == 6) {
                AdmobF.Admob_createBanner(2);
                AdmobF.Admob_showBanner();
                RunV.gRacStatus = 7;
            } else if (RunV.gRacStatus == 7) {
                RunV.gRacStatus = 8;
                RunV.gGateOpen = true; 
            } else if (RunV.gRacStatus == 8) {
                lRunInterval = lRunInterval + RunV.gTimeElapsed;
                if (lRunInterval >= lRunReplayInterval) {
                    // Subtracting, instead of zeroing, carries the extra time into the next step
                    // so the pace does not drift. Only the first step waits lRunReplayInterval's
                    // starting value; after that it is one race tick, gRacTimeFlag (45 ms).
                    lRunInterval = lRunInterval - lRunReplayInterval;
                    getReplayRunningValue();
                    lRunReplayInterval = RunV.gRacTimeFlag;
                    RunF.SortHorse();
                }
            }
        } else if (RunV.gRacMode == 8) {
            if (RunV.gRacStatus == 4) {
                RunV.gRacRecFinishSignal = false;
                RunV.gRacStatus = 6;
            } else if (RunV.gRacStatus == 6) {
                // Counts 3000 ms after leaving status 4, then sets SoundF.gSpeaking with gSpeakNo
                // 1 and moves to the countdown.
                lGateDelayCount = lGateDelayCount + RunV.gTimeElapsed;
                if (lGateDelayCount >= 3000) {
                    RunV.gRacStatus = 7;
                    SoundF.gSpeaking = true;
                    SoundF.gSpeakNo = 1;
                }
            } else if (RunV.gRacStatus == 7) {
                // The cast to int drops the fraction of each frame's elapsed time from the 4000 ms
                // countdown.
                lRunCountDownFlag = (int) (lRunCountDownFlag + RunV.gTimeElapsed);
                if (lRunCountDownFlag >= 4000) {
                    AdmobF.Admob_destroyBanner();
                    SoundF.SoundPlay(0, SoundF.AudRacingStart, 0.2f, false);
                    // Idle is stopped before OpenGate is played, so the gate clip starts from its
                    // beginning.
                    RunV.gGateObject.animation.Stop();
                    RunV.gGateObject.animation.Play("OpenGate");
                    RunV.gRacStatus = 8;
                }        
            } else if (RunV.gRacStatus == 8) {
                // Also set here because the live path reaches status 8 without passing through the
                // replay's status 7.
                if (!RunV.gGateOpen) {
                    RunV.gGateOpen = true;
                }
                lRunInterval = lRunInterval + RunV.gTimeElapsed;
                // The race advances in fixed steps of gRacTimeFlag (45 ms), whatever the frame
                // rate.
                if (lRunInterval >= RunV.gRacTimeFlag) {
                    lRunInterval = lRunInterval - RunV.gRacTimeFlag;
                    // gRacRunSortHor[1] is the leader. Replay data is stored once the leader
                    // reaches gRacLastDistance[2], so the replay runs from there past the finish.
                    if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[2]) {
                        RunF.StoreReplayStr();
                    }
                    // Once the leader is past gRacFirstDistance[2] + 4000 but short of
                    // gRacLastDistance[4], steps run back to back within this one frame while both
                    // bounds hold. SortHorse runs after each step so gRacRunSortHor[1] stays the
                    // leader. If each step moves the leader forward, that whole stretch is covered
                    // in one frame.
                    if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacFirstDistance[2] + 4000) {
                        if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4]) {
                            while (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacFirstDistance[2] + 4000) && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4]) {
                                StartCalRunning();
                                lGetOnlineValue = true;
                                RunF.SortHorse();
                            }
                            // Leftover time is dropped so the frames after the burst do not also
                            // catch up on it.
                            lRunInterval = 0;
                        } else {
                            // Past gRacLastDistance[4], as before gRacFirstDistance[2] + 4000, one
                            // step is taken per 45 ms tick.
                            StartCalRunning();
                            lGetOnlineValue = true;
                            RunF.SortHorse();
                        }
                    } else {
                        StartCalRunning();
                        lGetOnlineValue = true;
                        RunF.SortHorse();
                    }
                }
            } else if (RunV.gRacStatus == 9) {
                // After the results start, setting mode 6 sends later calls down the replay
                // branch.
                RacingResult_Start();
                RunV.gRacMode = 6;
                ReadyReplay();
            }
        }
    }
    
}
