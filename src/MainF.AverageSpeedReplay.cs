/*
 * Keeps per-horse race bookkeeping on MainF, reading and writing per-horse arrays on RunV that are
 * indexed by horse number. CalHorseRunAvgSpeed takes one speed sample per call and splits the run
 * into up to six distance bands. In each band it sums the speed excess and the rank, and when the
 * horse enters a band it closes the previous one by averaging it and scoring it through RunF.
 * After the horse passes gRacLastDistance[4], a single pass guarded by gRacRunWind being 0 turns
 * those band results into a wind level, extra gRacRunCurTopPower and a higher gRacHORMaxSpeed.
 * ReadyReplay copies the recorded replay strings into MainF's own buffers, resets gate and timing
 * state and then calls getReplayRunningValue.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Handles one sample lTempSpeed for horse lHorseNo. It finds the band that holds the horse's
    /// gRacRunHor. On the first sample of a band it closes the previous band: it divides that
    /// band's speed and rank sums by the sample count, adds a pacing bonus to gRacRunCurTopPower
    /// and may store a speed status. It then adds the sample to the open band. The separate
    /// one-time block at the end runs on the first call after gRacRunHor exceeds
    /// gRacLastDistance[4].
    /// </summary>
    public virtual void CalHorseRunAvgSpeed(int lHorseNo, float lTempSpeed)
    {

        int i;
        int li_pos = 0;
        int li_first = 0;
        // lTempSpeed1 serves two purposes in the same call: it holds the pacing bonus when a band
        // closes, and later it holds the gap bonus in the one-time block.
        float lTempSpeed1 = 0;

        // i is the band index, and 0 means outside every band. Band edges depend on the race
        // distance. A value on a shared edge goes to the lower band because the first matching
        // branch wins: 20000 in a 1400 race gives band 1, not 2. A value below 15000 or above the
        // last band, or a distance not listed here, leaves i at 0.
        i = 0;
        if (RunV.gRacDistance == 1000 || RunV.gRacDistance == 1400 || RunV.gRacDistance == 1800 || RunV.gRacDistance == 2200)
        {
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 20000)
            {
                i = 1;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
            {
                i = 2;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
            {
                i = 3;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
            {
                i = 4;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
            {
                i = 5;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 180000 && RunV.gRacRunHor[lHorseNo] <= 220000)
            {
                i = 6;
            }
        }
        else if (RunV.gRacDistance == 1200 || RunV.gRacDistance == 1600 || RunV.gRacDistance == 2000 || RunV.gRacDistance == 2400)
        {
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 40000)
            {
                i = 1;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
            {
                i = 2;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
            {
                i = 3;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 120000 && RunV.gRacRunHor[lHorseNo] <= 160000)
            {
                i = 4;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 160000 && RunV.gRacRunHor[lHorseNo] <= 200000)
            {
                i = 5;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 200000 && RunV.gRacRunHor[lHorseNo] <= 240000)
            {
                i = 6;
            }
        }
        else if (RunV.gRacDistance == 1650)
        {
            // A 1650 race has only four bands. Band 4 collects samples here but is never closed,
            // because closing happens only when band 5 is entered.
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 45000)
            {
                i = 1;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 45000 && RunV.gRacRunHor[lHorseNo] <= 85000)
            {
                i = 2;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 85000 && RunV.gRacRunHor[lHorseNo] <= 125000)
            {
                i = 3;
            }
            else if (RunV.gRacRunHor[lHorseNo] >= 125000 && RunV.gRacRunHor[lHorseNo] <= 165000)
            {
                i = 4;
            }
        }

        // li_pos controls which closed bands get a speed status: bands 1 and 2 always do, band 3
        // only when li_pos is at least 4, band 4 when it is at least 5, and band 5 when it is 6. A
        // 1650 race matches the 1400–1650 branch first, so it gets 4. A distance that matches no
        // branch keeps 0.
        if (RunV.gRacDistance >= 1000 && RunV.gRacDistance <= 1200)
        {
            li_pos = 3;
        }
        else if (RunV.gRacDistance >= 1400 && RunV.gRacDistance <= 1650)
        {
            li_pos = 4;
        }
        else if (RunV.gRacDistance >= 1650 && RunV.gRacDistance <= 2000)
        {
            li_pos = 5;
        }
        else if (RunV.gRacDistance >= 2200)
        {
            li_pos = 6;
        }

        // Between gRacRunDistance[4] and gRacLastDistance[4], the sample is dropped whatever band
        // it falls in, so nothing is summed or closed in that stretch.
        if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[4])
        {
            i = 0;
        }

        if (i == 1)
        {
            // Band 1 moves the band counter from 0 to 1 on its first sample. The closing step for
            // band 1 checks for exactly 1, so without this band 1 would never be closed.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 0)
            {
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 1;
            }

            // Each sample adds its excess over gRacHORMaxSpeed minus 130, and that excess may be
            // negative. The Fast sum takes only positive excess. Example: with a max of 1000, a
            // sample of 880 adds 10 to both sums, while a sample of 860 adds -10 here and nothing
            // to Fast.
            RunV.gRacRunAvgSpeed1[lHorseNo] = RunV.gRacRunAvgSpeed1[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130)
            {
                RunV.gRacRunAvgSpeedFast1[lHorseNo] = RunV.gRacRunAvgSpeedFast1[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }

            // The rank from RunF.SortHorseHOR is summed so it can be averaged when the band
            // closes. gRacRunAvgSpeedCount is one sample count shared by whichever band is open.
            RunV.gRacRunAvgPos1[lHorseNo] = RunV.gRacRunAvgPos1[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        else if (i == 2)
        {
            // The first sample of band 2 closes band 1, but only if the counter shows band 1 is
            // open. If band 1 was never entered, its sums are never averaged and the counter does
            // not advance, so no later band passes its closing check either. The Fast sum is kept
            // as a total and is not divided.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 1)
            {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0)
                {
                    // The average is the sum divided by the sample count. Example: 40 samples with
                    // a speed sum of 200 and a rank sum of 120 give averages of 5 and 3. With no
                    // samples, both sums stay as they are.
                    RunV.gRacRunAvgSpeed1[lHorseNo] = RunV.gRacRunAvgSpeed1[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos1[lHorseNo] = RunV.gRacRunAvgPos1[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }

                // The count is reset here so that the next band's samples start from zero.
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 2;
                int li_status;
                // A pacing status of 3 adds 20 to gRacRunCurTopPower and a status of 1 adds 10.
                // Any other status adds nothing. Every band close uses the same scoring.
                li_status = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (li_status == 3)
                {
                    lTempSpeed1 = 20;
                }
                else if (li_status == 1)
                {
                    lTempSpeed1 = 10;
                }
                else
                {
                    lTempSpeed1 = 0;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
                // The speed status for bands 1 and 2 is stored at every distance. From band 3 on,
                // whether it is stored depends on li_pos.
                RunV.gRacRunSpeedStatus1[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
            }

            RunV.gRacRunAvgSpeed2[lHorseNo] = RunV.gRacRunAvgSpeed2[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130)
            {
                RunV.gRacRunAvgSpeedFast2[lHorseNo] = RunV.gRacRunAvgSpeedFast2[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }

            RunV.gRacRunAvgPos2[lHorseNo] = RunV.gRacRunAvgPos2[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        else if (i == 3)
        {
            // Band 2 is closed the same way when band 3 is entered, but only while the counter
            // still reads 2.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 2)
            {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0)
                {
                    RunV.gRacRunAvgSpeed2[lHorseNo] = RunV.gRacRunAvgSpeed2[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos2[lHorseNo] = RunV.gRacRunAvgPos2[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }

                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 3;
                int li_status;
                li_status = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (li_status == 3)
                {
                    lTempSpeed1 = 20;
                }
                else if (li_status == 1)
                {
                    lTempSpeed1 = 10;
                }
                else
                {
                    lTempSpeed1 = 0;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
                RunV.gRacRunSpeedStatus2[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
            }

            // Band 3 sums are built the same way as the earlier bands, using the same threshold of
            // gRacHORMaxSpeed minus 130.
            RunV.gRacRunAvgSpeed3[lHorseNo] = RunV.gRacRunAvgSpeed3[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130)
            {
                RunV.gRacRunAvgSpeedFast3[lHorseNo] = RunV.gRacRunAvgSpeedFast3[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }

            RunV.gRacRunAvgPos3[lHorseNo] = RunV.gRacRunAvgPos3[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        else if (i == 4)
        {
            // Band 3 is closed when band 4 is entered.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 3)
            {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0)
                {
                    RunV.gRacRunAvgSpeed3[lHorseNo] = RunV.gRacRunAvgSpeed3[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos3[lHorseNo] = RunV.gRacRunAvgPos3[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }

                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 4;
                int li_status;
                li_status = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (li_status == 3)
                {
                    lTempSpeed1 = 20;
                }
                else if (li_status == 1)
                {
                    lTempSpeed1 = 10;
                }
                else
                {
                    lTempSpeed1 = 0;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
                // Band 3's speed status is stored only when li_pos is at least 4, which means 1400
                // and over. For 1000–1200 races, gRacRunSpeedStatus3 keeps its previous value.
                if (li_pos >= 4)
                {
                    RunV.gRacRunSpeedStatus3[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }

            RunV.gRacRunAvgSpeed4[lHorseNo] = RunV.gRacRunAvgSpeed4[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130)
            {
                RunV.gRacRunAvgSpeedFast4[lHorseNo] = RunV.gRacRunAvgSpeedFast4[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }

            RunV.gRacRunAvgPos4[lHorseNo] = RunV.gRacRunAvgPos4[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        else if (i == 5)
        {
            // Band 4 is closed when band 5 is entered, which requires the counter to read 4.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 4)
            {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0)
                {
                    RunV.gRacRunAvgSpeed4[lHorseNo] = RunV.gRacRunAvgSpeed4[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos4[lHorseNo] = RunV.gRacRunAvgPos4[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }

                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 5;
                int li_status;
                li_status = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (li_status == 3)
                {
                    lTempSpeed1 = 20;
                }
                else if (li_status == 1)
                {
                    lTempSpeed1 = 10;
                }
                else
                {
                    lTempSpeed1 = 0;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
                // Band 4's status needs li_pos of at least 5, which means 1800 and over. 1650 maps
                // to 4 and never reaches band 5 anyway.
                if (li_pos >= 5)
                {
                    RunV.gRacRunSpeedStatus4[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }

            RunV.gRacRunAvgSpeed5[lHorseNo] = RunV.gRacRunAvgSpeed5[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130)
            {
                RunV.gRacRunAvgSpeedFast5[lHorseNo] = RunV.gRacRunAvgSpeedFast5[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }

            RunV.gRacRunAvgPos5[lHorseNo] = RunV.gRacRunAvgPos5[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        else if (i == 6)
        {
            // Band 5 is closed when band 6 is entered.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 5)
            {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0)
                {
                    RunV.gRacRunAvgSpeed5[lHorseNo] = RunV.gRacRunAvgSpeed5[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos5[lHorseNo] = RunV.gRacRunAvgPos5[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }

                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 6;
                int li_status;
                li_status = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (li_status == 3)
                {
                    lTempSpeed1 = 20;
                }
                else if (li_status == 1)
                {
                    lTempSpeed1 = 10;
                }
                else
                {
                    lTempSpeed1 = 0;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
                // Band 5's status needs li_pos of 6, which means 2200 and over.
                if (li_pos >= 6)
                {
                    RunV.gRacRunSpeedStatus5[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }

            // Band 6 has no sums of its own. It only closes band 5 and keeps counting samples.
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }

        // This block runs once per horse. gRacRunWind is set to at least 1 inside it, so later
        // calls skip it unless something resets gRacRunWind to 0.
        if (RunV.gRacRunWind[lHorseNo] == 0 && RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[4])
        {
            int li_part;
            int li_FastStatus;
            float lf_xPos;
            bool lb_speed;
            int pos;

            // li_part counts closed bands and is read from the band counter: a counter of 4 means
            // bands 1 to 3 are closed. li_FastStatus sums the pacing points of those bands, and
            // lf_xPos sums their average ranks.
            li_part = 0;
            li_FastStatus = 0;
            lf_xPos = 0;
            // Band 1 is counted once the counter has reached 2, that is, once band 2 was entered
            // and band 1 closed.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 2)
            {
                li_part = li_part + 1;
                li_FastStatus = li_FastStatus + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                lf_xPos = lf_xPos + RunV.gRacRunAvgPos1[lHorseNo];
            }

            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 3)
            {
                li_part = li_part + 1;
                li_FastStatus = li_FastStatus + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                lf_xPos = lf_xPos + RunV.gRacRunAvgPos2[lHorseNo];
            }

            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 4)
            {
                li_part = li_part + 1;
                li_FastStatus = li_FastStatus + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                lf_xPos = lf_xPos + RunV.gRacRunAvgPos3[lHorseNo];
            }

            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 5)
            {
                li_part = li_part + 1;
                li_FastStatus = li_FastStatus + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                lf_xPos = lf_xPos + RunV.gRacRunAvgPos4[lHorseNo];
            }

            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 6)
            {
                li_part = li_part + 1;
                li_FastStatus = li_FastStatus + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                lf_xPos = lf_xPos + RunV.gRacRunAvgPos5[lHorseNo];
            }

            // lb_speed is true when all five Fast sums are 0, as when no sample in any band went
            // above gRacHORMaxSpeed minus 130.
            lb_speed = false;
            if (RunV.gRacRunAvgSpeedFast1[lHorseNo] + RunV.gRacRunAvgSpeedFast2[lHorseNo] + RunV.gRacRunAvgSpeedFast3[lHorseNo] + RunV.gRacRunAvgSpeedFast4[lHorseNo] + RunV.gRacRunAvgSpeedFast5[lHorseNo] == 0)
            {
                lb_speed = true;
            }

            // This gives the mean rank over the closed bands. Example: ranks 4, 6 and 5 over three
            // bands give 5.
            lf_xPos = lf_xPos / li_part;

            // The default wind level is 1. Only player-controlled horses can be raised to 2, 3 or
            // 4 below.
            RunV.gRacRunWind[lHorseNo] = 1;
            if (!RunV.gRacComputerControl[lHorseNo])
            {
                // The thresholds grow with the number of closed bands. Example: three bands
                // scoring 3, 3 and 1 sum to 7, which meets the level-3 threshold of 7. With a
                // single closed band no branch matches, so the level stays at 1.
                if (li_part == 2)
                {
                    if (li_FastStatus >= 6)
                    {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (li_FastStatus >= 4)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (li_FastStatus >= 2)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (li_part == 3)
                {
                    if (li_FastStatus >= 9)
                    {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (li_FastStatus >= 7)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (li_FastStatus >= 3)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (li_part == 4)
                {
                    if (li_FastStatus >= 12)
                    {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (li_FastStatus >= 8)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (li_FastStatus >= 4)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (li_part == 5)
                {
                    if (li_FastStatus >= 13)
                    {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (li_FastStatus >= 9)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (li_FastStatus >= 5)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }

                // Races of 1200 or less cap the level at 3.
                if (RunV.gRacDistance <= 1200 && RunV.gRacRunWind[lHorseNo] == 4)
                {
                    RunV.gRacRunWind[lHorseNo] = 3;
                }

                // li_first is the horse number returned by RunF.FindHorsePos(1). The gap
                // gRacRunHor[li_first] minus gRacRunHor[lHorseNo] feeds both the gap bonus below
                // and li_incStep. It is set only on this player branch, which is the only place it
                // is read.
                li_first = RunF.FindHorsePos(1);

                // The level bonus is 60 for level 2 and 80 for level 3. Level 4 adds 90 up to 1400
                // and 110 beyond. Level 1 adds 30 only when lb_speed holds.
                if (RunV.gRacRunWind[lHorseNo] == 2)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 60;
                }
                else if (RunV.gRacRunWind[lHorseNo] == 3)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 80;
                }
                else if (RunV.gRacRunWind[lHorseNo] == 4)
                {
                    if (RunV.gRacDistance <= 1400)
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 90;
                    }
                    else
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 110;
                    }
                }
                else if (lb_speed)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 30;
                }

                // The gap bonus is the floored gap divided by 55, 50, 45 or 40 for running methods
                // 1 to 4, so higher method numbers earn more per unit of gap. Example: a gap of
                // 2200 under method 2 gives floor(44) = 44.
                if (RunV.gRacHORRunningMethod[lHorseNo] == 1)
                {
                    lTempSpeed1 = Mathf.Floor((RunV.gRacRunHor[li_first] - RunV.gRacRunHor[lHorseNo]) / 55f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
                {
                    lTempSpeed1 = Mathf.Floor((RunV.gRacRunHor[li_first] - RunV.gRacRunHor[lHorseNo]) / 50f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
                {
                    lTempSpeed1 = Mathf.Floor((RunV.gRacRunHor[li_first] - RunV.gRacRunHor[lHorseNo]) / 45f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
                {
                    lTempSpeed1 = Mathf.Floor((RunV.gRacRunHor[li_first] - RunV.gRacRunHor[lHorseNo]) / 40f);
                }

                // The bonus is capped at 200, which method 4 reaches at a gap of 8000.
                if (lTempSpeed1 > 200)
                {
                    lTempSpeed1 = 200;
                }

                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lTempSpeed1;
            }

            // li_inc is the base increase of gRacHORMaxSpeed by running method: 20, 25, 35 or 45
            // for methods 1 to 4, and 0 for any other method.
            int li_inc;
            int li_incStep;
            li_inc = 0;
            pos = RunF.SortHorseHOR(lHorseNo);
            if (RunV.gRacHORRunningMethod[lHorseNo] == 1)
            {
                li_inc = 20;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
            {
                li_inc = 25;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
            {
                li_inc = 35;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
            {
                li_inc = 45;
            }

            if (!RunV.gRacComputerControl[lHorseNo])
            {
                // Player horses adjust the increase by the gap: -5 plus 1 for each full 320 units,
                // capped at +5 with no lower bound. Example: a gap of 0 gives -5 and a gap of 1600
                // gives 0. A gap of 5000 gives -5 + 15 = 10, which is capped to 5.
                li_incStep = (int)(-5 + Mathf.Floor((RunV.gRacRunHor[li_first] - RunV.gRacRunHor[lHorseNo]) / 320f));
                if (li_incStep > 5)
                {
                    li_incStep = 5;
                }

                li_inc = li_inc + li_incStep;
            }

            // This bonus depends on how far the floored mean rank lies above gRacHORRMPos: equal
            // adds 5, one above adds 10, two above adds 15, three above adds 20 and more than
            // three above adds 15. A mean rank below gRacHORRMPos adds nothing.
            if (Mathf.Floor(lf_xPos) == RunV.gRacHORRMPos[lHorseNo])
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 5;
            }
            else if (Mathf.Floor(lf_xPos) == RunV.gRacHORRMPos[lHorseNo] + 1)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
            }
            else if (Mathf.Floor(lf_xPos) == RunV.gRacHORRMPos[lHorseNo] + 2)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
            }
            else if (Mathf.Floor(lf_xPos) == RunV.gRacHORRMPos[lHorseNo] + 3)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
            }
            else if (Mathf.Floor(lf_xPos) > RunV.gRacHORRMPos[lHorseNo] + 3)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
            }

            // In 1000 races the mean rank is reduced to two thirds before it raises max speed and
            // selects the weather bonus. The rank bonus above has already used the unscaled value.
            // Example: 7.5 becomes floor(5.0) = 5.
            if (RunV.gRacDistance == 1000 && lf_xPos > 0)
            {
                lf_xPos = Mathf.Floor(lf_xPos * 2 / 3);
            }

            // Max speed increases by li_inc plus the floored mean rank. Example: a max of 1000
            // with li_inc 25 and a mean rank of 6.4 becomes 1031.
            RunV.gRacHORMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] + li_inc;
            RunV.gRacHORMaxSpeed[lHorseNo] = (int)(RunV.gRacHORMaxSpeed[lHorseNo] + Mathf.Floor(lf_xPos));

            int li_method1Count = 0;
            int li_method2Count = 0;
            int li_method3Count = 0;
            int li_method4Count = 0;
            float lf_inc1;
            float lf_inc2;
            float lf_inc3;
            float lf_inc4;
            int li_p;

            // Counts the runners of each running method across horses 1 to gNoofRacingHorse.
            li_p = 1;
            for (; li_p <= RunV.gNoofRacingHorse; li_p = li_p + 1)
            {
                if (RunV.gRacHORRunningMethod[li_p] == 1)
                {
                    li_method1Count = li_method1Count + 1;
                }
                else if (RunV.gRacHORRunningMethod[li_p] == 2)
                {
                    li_method2Count = li_method2Count + 1;
                }
                else if (RunV.gRacHORRunningMethod[li_p] == 3)
                {
                    li_method3Count = li_method3Count + 1;
                }
                else if (RunV.gRacHORRunningMethod[li_p] == 4)
                {
                    li_method4Count = li_method4Count + 1;
                }
            }

            lf_inc1 = 0;
            lf_inc2 = 0;
            lf_inc3 = 0;
            lf_inc4 = 0;
            // Only the combined count of method 1 and method 2 horses decides this bonus. With 1,
            // 2 or 3 such horses, methods 1 and 2 gain 30, 20 or 10. With 11, 12 or 13, methods 3
            // and 4 gain 10, 20 or 30. Any other count gives no bonus.
            switch (li_method1Count + li_method2Count)
            {
                case 1:
                    lf_inc1 = 30;
                    lf_inc2 = 30;
                    break;
                case 2:
                    lf_inc1 = 20;
                    lf_inc2 = 20;
                    break;
                case 3:
                    lf_inc1 = 10;
                    lf_inc2 = 10;
                    break;
                case 11:
                    lf_inc3 = 10;
                    lf_inc4 = 10;
                    break;
                case 12:
                    lf_inc3 = 20;
                    lf_inc4 = 20;
                    break;
                case 13:
                    lf_inc3 = 30;
                    lf_inc4 = 30;
                    break;
            }

            // The horse receives the bonus that matches its own running method.
            if (RunV.gRacHORRunningMethod[lHorseNo] == 1)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lf_inc1;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lf_inc2;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lf_inc3;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
            {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + lf_inc4;
            }

            // The weather bonus uses the floored mean rank, which is the scaled value in 1000
            // races. Weather 1 rewards ranks 1 to 6, with the most for the lowest ranks. Weather 4
            // rewards ranks 7 to 14 and weather 6 rewards ranks 3 to 8, both giving more to higher
            // ranks. Other weather values add nothing.
            if (RunV.gRacWeather == 1)
            {
                float lf_floorPos = Mathf.Floor(lf_xPos);
                if (lf_floorPos == 1 || lf_floorPos == 2)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                }
                else if (lf_floorPos == 3 || lf_floorPos == 4)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                }
                else if (lf_floorPos == 5 || lf_floorPos == 6)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                }
            }
            else if (RunV.gRacWeather == 4)
            {
                float lf_floorPos = Mathf.Floor(lf_xPos);
                if (lf_floorPos == 7 || lf_floorPos == 8)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                }
                else if (lf_floorPos == 9 || lf_floorPos == 10 || lf_floorPos == 11)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                }
                else if (lf_floorPos == 12 || lf_floorPos == 13 || lf_floorPos == 14)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                }
            }
            else if (RunV.gRacWeather == 6)
            {
                float lf_floorPos = Mathf.Floor(lf_xPos);
                if (lf_floorPos == 3 || lf_floorPos == 4)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                }
                else if (lf_floorPos == 5 || lf_floorPos == 6)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                }
                else if (lf_floorPos == 7 || lf_floorPos == 8)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                }
            }

            // The current max speed is set to the newly raised base value.
            RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
            // For computer horses in classes 6, 7 and 8, the accumulated top power is replaced by
            // 800 plus floor(Random.value * 100). Random.value is in [0, 1] inclusive, so the
            // result is 800 to 900. Both session branches use the same formula. Computer horses in
            // other classes keep their accumulated value.
            if (RunV.gRacComputerControl[lHorseNo])
            {
                if (RunV.gRacClass == 8)
                {
                    RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                }
                else if (RunV.gRacClass == 7)
                {
                    if (RunV.gRacSession == 2)
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                    else
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                }
                else if (RunV.gRacClass == 6)
                {
                    if (RunV.gRacSession == 2)
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                    else
                    {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Puts the race into replay mode. It copies the recorded replay data into MainF's buffers,
    /// resets gate and timing state, sets gRacStatus to 6 and calls getReplayRunningValue to load
    /// the first replay values.
    /// </summary>
    public virtual void ReadyReplay()
    {
        int li_count;
        int li_p;

        RunV.gRacControlView = false;
        RunV.gRacStatus = 5;
        // If both index-1 strings are empty, nothing is copied: the buffers keep their old content
        // and gRacReplayCount is not reset. The resets below run either way.
        if (RunV.gRacReplayHorStr[1] == string.Empty && RunV.gRacReplayVerStr[1] == string.Empty)
        {
        }
        else
        {
            li_count = 1;
            // Copies indices 1 to Length minus 1 of gRacReplayHorStr, skipping index 0. The other
            // source and target arrays must be at least that long, or indexing past their end
            // throws.
            for (; li_count < RunV.gRacReplayHorStr.Length; li_count = li_count + 1)
            {
                lRunReplayTime[li_count] = RunV.gRacReplayTime[li_count];
                lRunReplayHorStr[li_count] = RunV.gRacReplayHorStr[li_count];
                lRunReplayVerStr[li_count] = RunV.gRacReplayVerStr[li_count];
                lRunReplayImageNoStr[li_count] = RunV.gRacReplayImageNoStr[li_count];
                lRunReplayCurSpeedStr[li_count] = RunV.gRacReplayCurSpeedStr[li_count];
                lRunReplayMaxSpeedStr[li_count] = RunV.gRacReplayMaxSpeedStr[li_count];
            }

            // The replay starts reading again from entry 1.
            RunV.gRacReplayCount = 1;
        }

        lGateDelayOK = false;
        RunV.gGateOpen = false;
        lGateHide = false;
        lGateColor = 0;
        // The replay interval comes from the race's gRacTimeFlag, and the countdown restarts at 5.
        lRunReplayInterval = RunV.gRacTimeFlag;
        lRunReplayTurn = 0;
        lRunInterval = 0;
        RunV.gRacCountDown = 5;
        li_p = 1;
        // Clears per-horse state for horses 1 to gNoofRacingHorse, so stale values from the live
        // race are not carried into the replay.
        for (; li_p <= RunV.gNoofRacingHorse; li_p = li_p + 1)
        {
            lHorseHoleCur[li_p] = 0;
            lOldHorseHor[li_p] = 0;
        }

        // gRacStatus is set to 6 before getReplayRunningValue runs, replacing the 5 set earlier in
        // this call.
        RunV.gRacStatus = 6;
        getReplayRunningValue();
    }
}
