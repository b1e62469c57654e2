/*
 * Each call places the main Unity camera for a race, scaled by RunV.gTimeElapsed. It first picks
 * the horse to follow: the one with the largest gRacRunHor, or a fixed focus horse. It then eases
 * a lateral value toward that horse's gRacRunVer. Next it picks a shot from the track gRacLand,
 * the race length and the horse's run distance: a special shot for certain track and length pairs,
 * a distance schedule that blends in over lCCSecond, or a fixed camera. Each shot sets target
 * distance, offset, zoom and a status code; a new status recomputes blend flags through
 * RunF.CalFlagBySecond, and RunF.CalNewCur then moves the current values on every call. The
 * results are mapped from race axes into the Unity camera's position, look-at and field of view,
 * and in gRacMode 6 one frame is rendered into TexPhoto.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Reads race state from RunV and keeps its own camera state in lCC fields. lCCOldStatus, the
    /// lCCFlag and lCCCur values, lCCHorVer, lCCOldPos and lCCOldLookAt carry over from one call to
    /// the next, while lCCCamStop, lCCSpecialCam and lCCSecond are reset at the start of every
    /// call. It writes RunV.gMainCamPos, RunV.gMainCamLookAt and the main camera's transform and
    /// field of view.
    /// </summary>
    public virtual void getViewerCam()
    {
        int horseNo = 0;
        // These are cleared on every call, so a stopped camera or a special shot lasts only while
        // its branch keeps matching. Any shot that does not set lCCSecond leaves it at 0.
        lCCCamStop = false;
        lCCSpecialCam = false;
        lCCSecond = 0;
        // A focus horse of 0 means the camera follows whichever horse has run furthest.
        if (lRunViewerFocusHorse == 0)
        {
            // Horse 1 is the default, so if no horse's gRacRunHor is above 0 the camera follows
            // horse 1. The test is strictly greater, so on a tie the lowest number keeps the
            // place: runs of 500, 900 and 900 pick horse 2.
            lCCHorSortNo = 1;
            lCCTempHor = 0;
            horseNo = 1;
            // Horses are numbered from 1 to gNoofRacingHorse inclusive, so the RunV arrays are
            // read from index 1.
            while (horseNo <= RunV.gNoofRacingHorse)
            {
                if (RunV.gRacRunHor[horseNo] > lCCTempHor)
                {
                    lCCTempHor = RunV.gRacRunHor[horseNo];
                    lCCHorSortNo = horseNo;
                }
                // checked makes the counter throw OverflowException instead of wrapping.
                horseNo = checked(horseNo + 1);
            }
        }
        else
        {
            // The focus value is used directly as the array index, so it has to be a valid horse
            // number.
            lCCHorSortNo = lRunViewerFocusHorse;
        }

        // Up to gRacLastDistance[4] the lateral value is held at 0. Past that point lCCHorVer
        // moves toward the horse's gRacRunVer at a bounded rate, so a change in gRacRunVer does
        // not jump the camera sideways.
        if (RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[4])
        {
            lCCHorVer = 0;
        }
        else if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo])
        {
            if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo])
            {
                lCCHorVer = RunV.gRacRunVer[lCCHorSortNo];
            }
            else
            {
                // The step is 200 * gTimeElapsed * 0.001, which is 0.2 per unit of gTimeElapsed.
                // With gTimeElapsed at 16 the step is 3.2, so a value of 100 heading for 90
                // becomes 96.8.
                lCCHorVer -= 200f * RunV.gTimeElapsed * 0.001f;
            }

            // The clamp stops an overshoot. From 92 toward 90 with a step of 3.2 the value would
            // reach 88.8, so it is set back to 90.
            if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo])
            {
                lCCHorVer = RunV.gRacRunVer[lCCHorSortNo];
            }
        }
        else if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo])
        {
            if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo])
            {
                lCCHorVer = RunV.gRacRunVer[lCCHorSortNo];
            }
            else
            {
                // The approach from below works the same way: it rises by the same step and is
                // then clamped at the target.
                lCCHorVer += 200f * RunV.gTimeElapsed * 0.001f;
            }

            if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo])
            {
                lCCHorVer = RunV.gRacRunVer[lCCHorSortNo];
            }
        }

        // Special shots are chosen from gRacLand (1 or 3 here) and the exact race length
        // gRacDistance; any other pair goes straight to the general schedule. Run distance uses a
        // scale where the finish is gRacDistance * 100, so it is 100000 for a 1000 race.
        if (RunV.gRacLand == 1)
        {
            if (RunV.gRacDistance == 1000f)
            {
                // The 1000 race has three special windows in a row: before gRacFirstDistance[2] -
                // 5000, then up to gRacRunDistance[3] + 15000, then up to gRacLastDistance[4].
                // Both bounds are inclusive, so at a shared edge the earlier branch wins.
                if (RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacFirstDistance[2] - 5000)
                {
                    // With gRacType above 0, the first 3000 of run uses a fixed camera. lCCCamStop
                    // sends the end of the method to its stopped path, which places the camera at
                    // lCCOldPos and lCCOldLookAt as set here, with no blend.
                    if (RunV.gRacType > 0 && RunV.gRacRunHor[lCCHorSortNo] < 3000)
                    {
                        lCCSpecialCam = true;
                        lCCCamStop = true;
                        // These points are in race axes. The end of the method divides by 100 and
                        // swaps x and z, so this position lands at about (30.03, 1.26, -30.11) in
                        // Unity.
                        lCCOldPos = new Vector3(3011.236f, 125.8497f, 3002.868f);
                        lCCOldLookAt = new Vector3(3010.961f, 125.8514f, 3001.906f);
                        lCCViewFrustum = 30;
                        iPhoneVersionAdjustView();
                        // The copy comes after iPhoneVersionAdjustView so that the current zoom
                        // picks up whatever that call leaves in lCCViewFrustum. Copying target
                        // into current makes the shot start with no blend.
                        lCCCurViewFrustum = lCCViewFrustum;
                        // Status 0 on a stopped camera is never compared with lCCOldStatus,
                        // because the blend step is skipped while lCCCamStop is set.
                        lCCStatus = 0;
                    }
                    else
                    {
                        lCCSpecialCam = true;
                        // lCCCamPosVector and the current distance are passed with the look-at to
                        // PubF.MovePointBetweenVector to get the camera point. lCCAdj is added to
                        // both the camera and the look-at.
                        lCCCamPosVector = new Vector3(10000f, 6000f, 40000f);
                        lCCDistance = 5600;
                        // Target and current distance are set together, and so are target and
                        // current offset, so the first frame of the shot already shows them.
                        lCCCurDistance = lCCDistance;
                        lCCAdj = new Vector3(-950f, 0f, 0f);
                        lCCCurAdj = lCCAdj;
                        lCCViewFrustum = 20;
                        iPhoneVersionAdjustView();
                        lCCCurViewFrustum = lCCViewFrustum;
                        // Each shot carries its own lCCStatus. The end of the method recomputes
                        // blend flags only when this differs from the status of the previous
                        // moving call.
                        lCCStatus = 1;
                    }
                }
                else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacFirstDistance[2] - 5000 &&
                         RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRunDistance[3] + 15000)
                {
                    // The middle window of the 1000 race uses a wider zoom of 45 and a camera
                    // offset of -1300 on z.
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 40000f);
                    lCCDistance = 4300;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(0f, -200f, -1300f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 45;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 2;
                }
                else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRunDistance[3] + 15000 &&
                         RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[4])
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 4000;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-400f, 100f, -1300f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    // For this window lCCHorVer is capped at 200 after the approach step has run,
                    // so the horse's lateral value is not followed above 200.
                    if (lCCHorVer > 200)
                    {
                        lCCHorVer = 200;
                    }

                    lCCStatus = 3;
                }
            }
            else if (RunV.gRacDistance == 1200f)
            {
                // Only the first 500 of run gets a special shot here. From 500 on, lCCSpecialCam
                // stays false and the general schedule chooses the shot.
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2200;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-500f, 150f, -300f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 4;
                }
            }
            else if (RunV.gRacDistance == 1400f)
            {
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 1500;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(0f, 150f, -500f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 50;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 5;
                }
            }
            else if (RunV.gRacDistance == 1600f)
            {
                // For 1600, the whole run up to gRacLastDistance[10] - 50000 is special. From
                // there the general schedule's status 20 branch snaps its values for this length.
                if (RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50000)
                {
                    // This test is the reverse of the fixed-camera test used for 1000 and 1800. A
                    // gRacType of 0 or less, or a run of 3000 or more, gives the moving shot;
                    // otherwise the camera is fixed.
                    if (RunV.gRacType <= 0 || RunV.gRacRunHor[lCCHorSortNo] >= 3000)
                    {
                        lCCSpecialCam = true;
                        lCCCamPosVector = new Vector3(40000f, 12000f, 60000f);
                        lCCDistance = 4000;
                        lCCCurDistance = lCCDistance;
                        lCCAdj = new Vector3(800f, 0f, 0f);
                        lCCCurAdj = lCCAdj;
                        lCCViewFrustum = 30;
                        iPhoneVersionAdjustView();
                        lCCCurViewFrustum = lCCViewFrustum;
                        lCCStatus = 6;
                    }
                    else
                    {
                        lCCSpecialCam = true;
                        lCCCamStop = true;
                        lCCOldPos = new Vector3(31729.89f, 94.54091f, 121195.9f);
                        lCCOldLookAt = new Vector3(31730.17f, 94.5468f, 121196.9f);
                        lCCViewFrustum = 30;
                        iPhoneVersionAdjustView();
                        lCCCurViewFrustum = lCCViewFrustum;
                        lCCStatus = 0;
                    }
                }
            }
            else if (RunV.gRacDistance == 1800f)
            {
                // The 1800 race splits at gRacFirstDistance[1]. Before it comes the fixed camera
                // or status 7; from it up to gRacLastDistance[10] - 50000 comes status 8.
                if (RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacFirstDistance[1])
                {
                    if (RunV.gRacType > 0 && RunV.gRacRunHor[lCCHorSortNo] < 3000)
                    {
                        lCCSpecialCam = true;
                        lCCCamStop = true;
                        lCCOldPos = new Vector3(31753.15f, 96.89787f, 141636.4f);
                        lCCOldLookAt = new Vector3(31753.42f, 96.88253f, 141637.4f);
                        lCCViewFrustum = 30;
                        iPhoneVersionAdjustView();
                        lCCCurViewFrustum = lCCViewFrustum;
                        lCCStatus = 0;
                    }
                    else
                    {
                        lCCSpecialCam = true;
                        lCCCamPosVector = new Vector3(40000f, 12000f, 60000f);
                        lCCDistance = 4000;
                        lCCCurDistance = lCCDistance;
                        lCCAdj = new Vector3(900f, 0f, 0f);
                        lCCCurAdj = lCCAdj;
                        lCCViewFrustum = 30;
                        iPhoneVersionAdjustView();
                        lCCCurViewFrustum = lCCViewFrustum;
                        lCCStatus = 7;
                    }
                }
                else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacFirstDistance[1] &&
                         RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50000)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(40000f, 12000f, 60000f);
                    // Unlike the other special shots, status 8 leaves lCCCurDistance, lCCCurAdj
                    // and lCCCurViewFrustum alone and sets lCCSecond to 5. It therefore blends in
                    // from status 7's values instead of snapping.
                    lCCDistance = 3000;
                    lCCAdj = new Vector3(500f, 0f, 0f);
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCSecond = 5;
                    lCCStatus = 8;
                }
            }
            else if (RunV.gRacDistance == 2000f)
            {
                // For 2000 the opening shot needs gRacType 0. With gRacType above 0 this branch is
                // skipped and the general schedule applies from the start.
                if (RunV.gRacRunHor[lCCHorSortNo] < 500 && RunV.gRacType == 0)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 3300;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-1000f, 200f, 400f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 9;
                }
            }
            else if (RunV.gRacDistance == 2200f)
            {
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2000;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-1200f, 200f, 0f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 10;
                }
            }
            else if (RunV.gRacDistance == 2400f && RunV.gRacRunHor[lCCHorSortNo] < 500)
            {
                lCCSpecialCam = true;
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 3000;
                lCCCurDistance = lCCDistance;
                lCCAdj = new Vector3(-1000f, 200f, 0f);
                lCCCurAdj = lCCAdj;
                lCCViewFrustum = 30;
                iPhoneVersionAdjustView();
                lCCCurViewFrustum = lCCViewFrustum;
                lCCStatus = 11;
            }
        }
        else if (RunV.gRacLand == 3)
        {
            // Track 3 has special shots only for the first 500 of run, with statuses 32 to 35 for
            // its four lengths.
            if (RunV.gRacDistance == 1200f)
            {
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2200;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-500f, 150f, -300f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 32;
                }
            }
            else if (RunV.gRacDistance == 1650f)
            {
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 3300;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-1000f, 200f, 400f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 33;
                }
            }
            else if (RunV.gRacDistance == 1800f)
            {
                if (RunV.gRacRunHor[lCCHorSortNo] < 500)
                {
                    lCCSpecialCam = true;
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2000;
                    lCCCurDistance = lCCDistance;
                    lCCAdj = new Vector3(-1200f, 200f, 500f);
                    lCCCurAdj = lCCAdj;
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 34;
                }
            }
            else if (RunV.gRacDistance == 2000f && RunV.gRacRunHor[lCCHorSortNo] < 500)
            {
                lCCSpecialCam = true;
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2800;
                lCCCurDistance = lCCDistance;
                lCCAdj = new Vector3(-1000f, 200f, 800f);
                lCCCurAdj = lCCAdj;
                lCCViewFrustum = 40;
                iPhoneVersionAdjustView();
                lCCCurViewFrustum = lCCViewFrustum;
                lCCStatus = 35;
            }
        }

        // The general schedule runs only when no special shot matched. The fixed camera inside it
        // also sets lCCSpecialCam, which nothing later in the method reads.
        if (!lCCSpecialCam && !lCCCamStop)
        {
            // Track 1 first runs a block for lengths of 2000 and up, then a separate check near
            // gRacLastDistance[10]. The second check is not chained to the first. At a run of
            // exactly gRacLastDistance[10] - 50001 both match, and the status 20 settings replace
            // status 19.
            if (RunV.gRacLand == 1)
            {
                if (RunV.gRacDistance >= 2000f)
                {
                    // Adjacent windows share their boundary value, and the else-if chain gives
                    // that value to the earlier window.
                    if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 140000 &&
                        RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 120001)
                    {
                        // General shots change only the target values and set lCCSecond as the
                        // blend time. The current values catch up through the flags at the end of
                        // the method.
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, 200f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 12;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 120001 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 100001)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, -400f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 4;
                        lCCStatus = 13;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 100001 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] - 5000)
                    {
                        // Inside this window, a 2000 race with gRacType above 0 shows a fixed
                        // camera while run is under 3000.
                        if (RunV.gRacType > 0 && RunV.gRacDistance == 2000f && RunV.gRacRunHor[lCCHorSortNo] < 3000)
                        {
                            lCCSpecialCam = true;
                            lCCCamStop = true;
                            lCCOldPos = new Vector3(2973.777f, 76.81837f, 93586.47f);
                            lCCOldLookAt = new Vector3(2973.516f, 76.81143f, 93585.5f);
                            lCCViewFrustum = 30;
                            iPhoneVersionAdjustView();
                            lCCCurViewFrustum = lCCViewFrustum;
                            lCCStatus = 0;
                        }
                        else
                        {
                            lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                            lCCDistance = 2000;
                            lCCAdj = new Vector3(-1500f, 200f, -800f);
                            lCCViewFrustum = 40;
                            iPhoneVersionAdjustView();
                            // The blend time for status 14 depends on type and length. gRacType
                            // above 0 on a 2000 race gives 0, other 2000 races give 5, and longer
                            // races give 4.
                            if (RunV.gRacType > 0 && RunV.gRacDistance == 2000f)
                            {
                                lCCSecond = 0;
                            }
                            else if (RunV.gRacDistance == 2000f)
                            {
                                lCCSecond = 5;
                            }
                            else
                            {
                                lCCSecond = 4;
                            }

                            lCCStatus = 14;
                        }
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] - 5000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 13000)
                    {
                        // Statuses 15 to 19 step the offset from gRacRoundDistance[1] - 5000 to +
                        // 28000. Over these steps x goes -1800, -2500, -2800, -2600, -2500 while z
                        // goes -1800, -1900, -1700, -1200, 0.
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1800f, 200f, -1800f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 6;
                        lCCStatus = 15;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 13000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 16000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-2500f, 200f, -1900f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 16;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 16000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 20000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-2800f, 200f, -1700f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 6;
                        lCCStatus = 17;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 20000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 28000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-2600f, 200f, -1200f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 6;
                        lCCStatus = 18;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 28000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50001)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-2500f, 200f, 0f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 19;
                    }
                }

                // This check applies to every track 1 length, not only 2000 and up.
                if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 50001 &&
                    RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 40000)
                {
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2800;
                    lCCAdj = new Vector3(0f, 200f, 900f);
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    // For 1600 and 1800 the current distance, offset and zoom snap to the targets.
                    // Other lengths blend over lCCSecond 5.
                    if (RunV.gRacDistance == 1600f || RunV.gRacDistance == 1800f)
                    {
                        lCCCurDistance = lCCDistance;
                        lCCCurAdj = lCCAdj;
                        lCCCurViewFrustum = lCCViewFrustum;
                        lCCSecond = 0;
                    }
                    else
                    {
                        lCCSecond = 5;
                    }

                    lCCStatus = 20;
                }
                else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 40000 &&
                         RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000)
                {
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2800;
                    lCCAdj = new Vector3(0f, 200f, 1050f);
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    // 1200 and 1400 blend over 5 and all other lengths over 3. A closer shot
                    // further down reuses status 21.
                    if (RunV.gRacDistance == 1200f)
                    {
                        lCCSecond = 5;
                    }
                    else if (RunV.gRacDistance == 1400f)
                    {
                        lCCSecond = 5;
                    }
                    else
                    {
                        lCCSecond = 3;
                    }

                    lCCStatus = 21;
                }
            }
            else if (RunV.gRacLand == 3)
            {
                // The track 3 schedule for 1650 and up has its own bounds and uses statuses 38 to
                // 43.
                if (RunV.gRacDistance >= 1650f)
                {
                    // Track 3 windows start at gRacLastDistance[10] - 100000 and split at
                    // gRacRoundDistance[1] itself, not at the - 5000 margin track 1 uses.
                    if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 100000 &&
                        RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 90000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, -500f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 6;
                        lCCStatus = 38;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 90000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1])
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, -700f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 6;
                        // Both windows use status 38, so moving from the first into the second
                        // changes the targets without recomputing the blend flags.
                        lCCStatus = 38;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 10000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1800f, 200f, -1000f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 4;
                        lCCStatus = 39;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 10000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 15000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1200f, 200f, -500f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 40;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 15000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 20000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, 0f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 41;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 20000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 30000)
                    {
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2000;
                        lCCAdj = new Vector3(-1500f, 200f, 200f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 5;
                        lCCStatus = 42;
                    }
                    else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 30000 &&
                             RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000)
                    {
                        // Status 43 covers the long stretch from gRacRoundDistance[1] + 30000 to
                        // gRacLastDistance[10] - 10000 at a distance of 2800.
                        lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                        lCCDistance = 2800;
                        lCCAdj = new Vector3(-500f, 200f, 1000f);
                        lCCViewFrustum = 40;
                        iPhoneVersionAdjustView();
                        lCCSecond = 4;
                        lCCStatus = 43;
                    }
                }

                // This check runs after the block above for every track 3 length. Where its range
                // overlaps the status 43 window, it replaces that offset with its own. It keeps
                // status 43, so the flags are not recomputed when it takes over.
                if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 20000 &&
                    RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000)
                {
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2800;
                    lCCAdj = new Vector3(0f, 200f, 1100f);
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    lCCSecond = 4;
                    lCCStatus = 43;
                }
            }

            // This last chain applies to every track value and runs after the track blocks, so at
            // exactly gRacLastDistance[10] - 10000 it overrides the status 21 or 43 set above. Its
            // windows follow gRacLastDistance[10] - 10000, [8], [7], [6], [5], gRacRunDistance[4],
            // gRacLastDistance[3], [2], [1] + 5000, and then the finish. They join up only if each
            // bound is at least the one before it.
            if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 10000 &&
                RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[8])
            {
                // With gRacType above 0 on a track 1 race longer than 1200, the part of this
                // window below gRacLastDistance[9] - 5000 uses a closer shot with lCCSecond 0 and
                // a snapped zoom. It reuses status 21, so arriving straight from the earlier
                // status 21 shot keeps the old flags.
                if (RunV.gRacType > 0 && RunV.gRacLand == 1 && RunV.gRacDistance > 1200f &&
                    RunV.gRacRunHor[lCCHorSortNo] > RunV.gRacLastDistance[10] - 12000 &&
                    RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacLastDistance[9] - 5000)
                {
                    lCCCamPosVector = new Vector3(10000f, 4000f, 50000f);
                    lCCDistance = 1200;
                    lCCAdj = new Vector3(-400f, 180f, 0f);
                    lCCSecond = 0;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 21;
                }
                else
                {
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 2800;
                    lCCAdj = new Vector3(0f, 200f, 1450f);
                    // The condition is the same as for the close shot above, without the window
                    // test. Those races get lCCSecond 0; all others blend over 3.
                    if (RunV.gRacDistance > 1200f && RunV.gRacType > 0 && RunV.gRacLand == 1)
                    {
                        lCCSecond = 0;
                    }
                    else
                    {
                        lCCSecond = 3;
                    }

                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 22;
                }
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[8] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[7])
            {
                // From here each window has its own blend time, and several cap lCCHorVer, which
                // limits how far the camera follows the horse's lateral value.
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2600;
                lCCAdj = new Vector3(0f, 200f, 1800f);
                lCCViewFrustum = 40;
                iPhoneVersionAdjustView();
                lCCSecond = 7;
                lCCStatus = 23;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[7] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[6])
            {
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2300;
                lCCAdj = new Vector3(0f, 200f, 1200f);
                lCCViewFrustum = 30;
                iPhoneVersionAdjustView();
                lCCSecond = 4;
                lCCStatus = 24;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[6] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[5])
            {
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2000;
                lCCAdj = new Vector3(-400f, 200f, 0f);
                lCCViewFrustum = 30;
                iPhoneVersionAdjustView();
                lCCSecond = 4;
                lCCStatus = 25;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[5] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRunDistance[4])
            {
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2200;
                lCCAdj = new Vector3(-800f, 200f, 0f);
                lCCViewFrustum = 30;
                iPhoneVersionAdjustView();
                lCCSecond = 3;
                // The cap runs after the approach step, so lCCHorVer can move toward gRacRunVer
                // but never ends the call above 1200 here. A target of 1500 leaves it at 1200.
                if (lCCHorVer > 1200)
                {
                    lCCHorVer = 1200;
                }

                lCCStatus = 26;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRunDistance[4] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[3])
            {
                // Zoom widens back to 40 here, and lCCHorVer is capped lower, at 1100.
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2400;
                lCCAdj = new Vector3(-800f, 200f, -200f);
                lCCViewFrustum = 40;
                iPhoneVersionAdjustView();
                // The 1000 race blends over 5 here and all other lengths over 3.
                if (RunV.gRacDistance == 1000f)
                {
                    lCCSecond = 5;
                }
                else
                {
                    lCCSecond = 3;
                }

                if (lCCHorVer > 1100)
                {
                    lCCHorVer = 1100;
                }

                lCCStatus = 27;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[3] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[2])
            {
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2800;
                lCCAdj = new Vector3(-600f, 200f, -200f);
                lCCViewFrustum = 40;
                iPhoneVersionAdjustView();
                lCCSecond = 3;
                if (lCCHorVer > 1200)
                {
                    lCCHorVer = 1200;
                }

                lCCStatus = 28;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[2] &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[1] + 5000)
            {
                // In gRacMode 6 with gRacType above 0 on track 1, the part of this window below
                // gRacLastDistance[1] + 2000 uses a low close shot with a snapped zoom. It shares
                // status 29 with the wider shot below, so the switch at + 2000 keeps the same
                // flags.
                if (RunV.gRacMode == 6 && RunV.gRacType > 0 && RunV.gRacLand == 1 &&
                    RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacLastDistance[1] + 2000)
                {
                    lCCCamPosVector = new Vector3(18000f, 1500f, 100000f);
                    lCCDistance = 1500;
                    lCCAdj = new Vector3(0f, 100f, -300f);
                    lCCSecond = 0;
                    lCCViewFrustum = 30;
                    iPhoneVersionAdjustView();
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 29;
                }
                else
                {
                    lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                    lCCDistance = 1300;
                    lCCAdj = new Vector3(-800f, 200f, 0f);
                    lCCViewFrustum = 40;
                    iPhoneVersionAdjustView();
                    // The blend time is 2 for gRacType above 0 on track 1, and 3 otherwise.
                    if (RunV.gRacType > 0 && RunV.gRacLand == 1)
                    {
                        lCCSecond = 2;
                    }
                    else
                    {
                        lCCSecond = 3;
                    }

                    // In gRacMode 6 the current values are set to the targets, so the shot appears
                    // at once whatever lCCSecond is.
                    if (RunV.gRacMode == 6)
                    {
                        lCCCurDistance = lCCDistance;
                        lCCCurAdj = lCCAdj;
                        lCCCurViewFrustum = lCCViewFrustum;
                    }

                    if (lCCHorVer > 1600)
                    {
                        lCCHorVer = 1600;
                    }

                    lCCStatus = 29;
                }
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[1] + 5000 &&
                     RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacDistance * 100)
            {
                // From gRacLastDistance[1] + 5000 up to the finish the offset is zero and the zoom
                // is at its widest, 50. For a 1600 race the finish is at 160000.
                lCCCamPosVector = new Vector3(-30000f, 8000f, 100000f);
                lCCDistance = 2800;
                lCCAdj = new Vector3(0f, 0f, 0f);
                lCCViewFrustum = 50;
                iPhoneVersionAdjustView();
                lCCSecond = 3;
                if (lCCHorVer > 1300)
                {
                    lCCHorVer = 1300;
                }

                lCCStatus = 30;
            }
            else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacDistance * 100)
            {
                // Past the finish the camera freezes at the position and look-at stored by the
                // last moving call. Both are moved to z = 100000 while keeping their x and y. The
                // photo test at the end of the method checks for that exact z.
                lCCCamStop = true;
                lCCOldPos.z = 100000f;
                lCCOldLookAt.z = 100000f;
                lCCStatus = 31;
                lCCSecond = 0;
            }
        }

        // While moving, flags are computed once per status change, and every call then advances
        // the current values toward the targets.
        if (!lCCCamStop)
        {
            // lCCOldStatus is not updated while the camera is stopped. The first moving call after
            // a stop therefore recomputes flags if its status differs from the last moving one.
            if (lCCOldStatus != lCCStatus)
            {
                // Each flag comes from the target, the current value at the moment of the change,
                // and lCCSecond. A status change in the middle of a blend therefore starts the new
                // blend from wherever the current value has reached.
                lCCFlagDistance = RunF.CalFlagBySecond(lCCDistance, lCCCurDistance, lCCSecond);
                lCCFlagViewFrustum = RunF.CalFlagBySecond(lCCViewFrustum, lCCCurViewFrustum, lCCSecond);
                lCCFlagAdj.x = RunF.CalFlagBySecond(lCCAdj.x, lCCCurAdj.x, lCCSecond);
                lCCFlagAdj.y = RunF.CalFlagBySecond(lCCAdj.y, lCCCurAdj.y, lCCSecond);
                lCCFlagAdj.z = RunF.CalFlagBySecond(lCCAdj.z, lCCCurAdj.z, lCCSecond);
                lCCOldStatus = lCCStatus;
            }

            // CalNewCur receives the target, the current value, the flag, lCCSecond and
            // gTimeElapsed, so each step can depend on the time elapsed. For shots that never set
            // lCCSecond, both calls receive 0.
            lCCCurDistance = RunF.CalNewCur(lCCDistance, lCCCurDistance, lCCFlagDistance, lCCSecond,
                RunV.gTimeElapsed);
            lCCCurViewFrustum = RunF.CalNewCur(lCCViewFrustum, lCCCurViewFrustum, lCCFlagViewFrustum, lCCSecond,
                RunV.gTimeElapsed);
            lCCCurAdj.x = RunF.CalNewCur(lCCAdj.x, lCCCurAdj.x, lCCFlagAdj.x, lCCSecond, RunV.gTimeElapsed);
            lCCCurAdj.y = RunF.CalNewCur(lCCAdj.y, lCCCurAdj.y, lCCFlagAdj.y, lCCSecond, RunV.gTimeElapsed);
            lCCCurAdj.z = RunF.CalNewCur(lCCAdj.z, lCCCurAdj.z, lCCFlagAdj.z, lCCSecond, RunV.gTimeElapsed);
            // CalActualHorPosition receives the followed horse's run distance and lCCHorVer. The
            // next line reads lCCNewLookAt, so this call has to come first.
            CalActualHorPosition(lCCHorSortNo, false, 0f, 0f, true, RunV.gRacRunHor[lCCHorSortNo], lCCHorVer);
            // If the current distance does not fit in a long, the checked cast throws
            // OverflowException instead of wrapping.
            lCCNewPos = PubF.MovePointBetweenVector(lCCCamPosVector, lCCNewLookAt,
                checked((long)lCCCurDistance));
            // Race axes become Unity axes by swapping x and z, negating the new z and dividing by
            // 100, with lCCCurAdj added before the scaling. A point (500, 200, 1000) with zero
            // offset ends up at (10, 2, -5).
            RunV.gMainCamPos.x = (lCCNewPos.z + lCCCurAdj.z) / 100f;
            RunV.gMainCamPos.y = (lCCNewPos.y + lCCCurAdj.y) / 100f;
            RunV.gMainCamPos.z = (lCCNewPos.x + lCCCurAdj.x) * -1 / 100f;
            RunV.gMainCamLookAt.x = (lCCNewLookAt.z + lCCCurAdj.z) / 100f;
            RunV.gMainCamLookAt.y = (lCCNewLookAt.y + lCCCurAdj.y) / 100f;
            RunV.gMainCamLookAt.z = (lCCNewLookAt.x + lCCCurAdj.x) * -1 / 100f;
            // LookAt is called after the position is set, so the rotation is computed from the new
            // position.
            Camera.mainCamera.transform.position = RunV.gMainCamPos;
            Camera.mainCamera.transform.LookAt(RunV.gMainCamLookAt);
            // The field of view on the camera is half the current zoom value, so a zoom of 40
            // gives 20.
            Camera.mainCamera.fieldOfView = lCCCurViewFrustum / 2;
            // Storing this call's points gives a later stop its frozen position, including the
            // finish stop that changes only z.
            lCCOldPos = lCCNewPos;
            lCCOldLookAt = lCCNewLookAt;
        }
        else
        {
            // A stopped camera uses the same axis mapping but adds no lCCCurAdj offset. It keeps
            // whatever lCCCurViewFrustum was last given, because nothing blends it while stopped.
            RunV.gMainCamPos.x = lCCOldPos.z / 100f;
            RunV.gMainCamPos.y = lCCOldPos.y / 100f;
            RunV.gMainCamPos.z = lCCOldPos.x * -1 / 100f;
            RunV.gMainCamLookAt.x = lCCOldLookAt.z / 100f;
            RunV.gMainCamLookAt.y = lCCOldLookAt.y / 100f;
            RunV.gMainCamLookAt.z = lCCOldLookAt.x * -1 / 100f;
            Camera.mainCamera.transform.position = RunV.gMainCamPos;
            Camera.mainCamera.transform.LookAt(RunV.gMainCamLookAt);
            Camera.mainCamera.fieldOfView = lCCCurViewFrustum / 2;
        }

        // The photo is taken once: lTakePhoto blocks repeats, and nothing in this method clears
        // it. It needs gRacMode 6, gRacStatus 8, the main view closed, the horse past
        // gRacLastDistance[1] + 5000, and a look-at z of exactly 100000, which the finish stop
        // sets.
        if (!lTakePhoto && RunV.gRacMode == 6 && RunV.gRacStatus == 8 && !RunV.gMainViewOpen &&
            RunV.gRacRunHor[lCCHorSortNo] > RunV.gRacLastDistance[1] + 5000 && lCCOldLookAt.z == 100000f)
        {
            // Pointing the camera at TexPhoto and calling Render draws this frame into the
            // texture. Setting targetTexture back to null sends later frames to the screen again.
            Camera.mainCamera.targetTexture = TexPhoto;
            Camera.mainCamera.Render();
            Camera.mainCamera.targetTexture = null;
            lTakePhoto = true;
        }
    }
}
