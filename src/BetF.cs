/*
 * Sets up a race's betting and its hidden result. InitBetting clears stakes, then CalDefaultWin
 * turns RunV race and horse stats into weights, win and pair payouts, a drawn winner and
 * runner-up, four tip sheets and the finishing distances kept in RunV arrays. InitBetting then
 * picks the lowest-paying horse and pair. WinBet and QBet add stakes capped at 99 per selection
 * and keep gBetCredits summed through CalNoofBetCredits. All state is static and shared with RunV,
 * and SortFunc2 writes into RunV.gRacPrediction, so the last sort called decides what that array
 * holds.
 */
using UnityEngine;

[System.Serializable]
public class BetF : MonoBehaviour
{
    /// <summary>
    /// Per-horse arrays are one larger than RunV.gNoofRacingHorse because horses are numbered from
    /// 1; the loops here never read slot 0.
    /// </summary>
    public static float[] gBetWinPay = new float[RunV.gNoofRacingHorse+1];
    public static float[] gBetWinBet = new float[RunV.gNoofRacingHorse+1];
    public static float[] gBetWin = new float[RunV.gNoofRacingHorse+1];

    /// <summary>
    /// Pair matrices are indexed [lower horse, higher horse]; the total and payout loops only touch
    /// cells whose first index is below the second.
    /// </summary>
    public static float[,] gBetQPay = new float[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];
    public static float[,] gBetQBet = new float[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];
    public static float[,] gBetQ = new float[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];

    public static int gBetOpen;
    public static float gBetTotalWin;
    public static float gBetTotalQ;
    public static float gBetMinWin;
    public static float gBetMinQ;
    public static int gBetWinHot;
    public static int gBetQ1Hot;
    public static int gBetQ2Hot;
    public static int gBetNoofWin;

    /// <summary>
    /// Percentage kept back from each pool: with 15, payouts are worked from 85 percent of the pool
    /// total.
    /// </summary>
    public static int gBetPer;
    /// <summary>
    /// Sum of all current win and pair stakes, rebuilt by CalNoofBetCredits after each accepted
    /// bet.
    /// </summary>
    public static float gBetCredits;
    /// <summary>
    /// Per-horse weight from CalDefaultWin; after normalising it sums to about 600, and a larger
    /// weight means a lower win payout.
    /// </summary>
    public static float[] gRacUserBetBase = new float[RunV.gNoofRacingHorse+1];
    /// <summary>
    /// Set by CalDefaultWin to the drawn winner and runner-up.
    /// </summary>
    public static int gFirstHorseNo;
    public static int gSecondHorseNo;
    public static int gThirdHorseNo;

    /// <summary>
    /// Resets all stakes and payouts, has CalDefaultWin compute payouts and the race result, then
    /// records the lowest-paying horse and pair. The order matters, because the hot picks read the
    /// payouts CalDefaultWin has just written.
    /// </summary>
    public static void InitBetting()
    {
        int i;
        int j;
        int k;

        // Must be set before CalDefaultWin, which scales both pools by (100 - gBetPer).
        gBetPer = 15;

        gBetTotalWin = 0;
        gBetTotalQ = 0;

        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gBetWinPay[i] = 0;
            gBetWinBet[i] = 0;
            gBetWin[i] = 0;

            for (j = 1; j <= RunV.gNoofRacingHorse; j++)
            {
                gBetQPay[i, j] = 0;
                gBetQBet[i, j] = 0;
                gBetQ[i, j] = 0;
            }
        }

        gBetNoofWin = 0;

        CalNoofBetCredits();

        CalDefaultWin();


        // SortFunc2 leaves gBetWinPay untouched and writes horse numbers in ascending payout order
        // into RunV.gRacPrediction. This replaces the finishing order CalDefaultWin sorted there,
        // though RunV.gRacRunAIWinner keeps its own copy of that order.
        SortFunc2(gBetWinPay, true, RunV.gNoofRacingHorse);


        // The lowest win payout marks the favourite; on a tie the lower horse number is kept,
        // because only a strictly smaller payout replaces the current pick.
        gBetWinHot = 1;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            if (gBetWinPay[gBetWinHot] > gBetWinPay[i])
            {
                gBetWinHot = i;
            }
        }
        // Same search over pairs j<k, starting from pair 1-2; e.g. if pair 2-5 pays 3.4 and every
        // other pair pays more, gBetQ1Hot becomes 2 and gBetQ2Hot becomes 5.
        gBetQ1Hot = 1;
        gBetQ2Hot = 2;
        for (j = 1; j <= RunV.gNoofRacingHorse - 1; j++)
        {
            for (k = j + 1; k <= RunV.gNoofRacingHorse; k++)
            {
                if (gBetQPay[gBetQ1Hot, gBetQ2Hot] > gBetQPay[j, k])
                {
                    gBetQ1Hot = j;
                    gBetQ2Hot = k;
                }
            }
        }
    }

    /// <summary>
    /// Zeros the stakes and their running totals but does not call CalNoofBetCredits, so
    /// gBetCredits keeps its old value until that runs.
    /// </summary>
    public static void ClearBet()
    {
        int i;
        int j;

        gBetTotalWin = 0;
        gBetTotalQ = 0;

        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gBetWinBet[i] = 0;
        }

        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                gBetQBet[i, j] = 0;
            }
        }
    }

    /// <summary>
    /// Returns 0 when the stake is added, 1 when lBetCredits exceeds RunV.gCredits, and 2 when the
    /// horse's stake would pass 99. With 95 already on a horse, adding 5 returns 2 and adding 4
    /// succeeds. RunV.gCredits is only compared here, not reduced.
    /// </summary>
    public static int WinBet(int lHorseNo, int lBetCredits)
    {
        int lStatus;

        lStatus = 0;

        if (lBetCredits > RunV.gCredits)
        {
            lStatus = 1;
        }
        else
        {
            if (gBetWinBet[lHorseNo] + lBetCredits <= 99)
            {
                gBetWinBet[lHorseNo] = gBetWinBet[lHorseNo] + lBetCredits;
                gBetTotalWin += lBetCredits;
                CalNoofBetCredits();
            }
            else
            {
                lStatus = 2;
            }
        }
        return lStatus;
    }

    /// <summary>
    /// Same status codes as WinBet. The caller must pass lHorseNo&lt;lHorseNo2, because the totals
    /// only read the upper triangle of the matrix.
    /// </summary>
    public static int QBet(int lHorseNo, int lHorseNo2, int lBetCredits)
    {
        int lStatus;

        lStatus = 0;

        if (lBetCredits > RunV.gCredits)
        {
            lStatus = 1;
        }
        else
        {
            // The 99 cap applies to each pair cell, just as WinBet caps each horse.
            if (gBetQBet[lHorseNo, lHorseNo2] + lBetCredits <= 99)
            {
                gBetQBet[lHorseNo, lHorseNo2] = gBetQBet[lHorseNo, lHorseNo2] + lBetCredits;
                gBetTotalQ += lBetCredits;
                CalNoofBetCredits();
            }
            else
            {
                lStatus = 2;
            }
        }
        return lStatus;

    }

    /// <summary>
    /// Rebuilds gBetCredits from scratch by summing every win stake and each pair stake with
    /// i&lt;j, so a stake in a lower-triangle cell is not counted.
    /// </summary>
    public static void CalNoofBetCredits()
    {
        int i;
        int j;

        gBetCredits = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gBetCredits += gBetWinBet[i];
        }

        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                gBetCredits += gBetQBet[i, j];
            }
        }
    }

    /// <summary>
    /// Derives each horse's weight from its stats and the race conditions and sets win and pair
    /// payouts from those weights. It then draws the first two finishers in proportion to the
    /// weights, fills four tip sheets through getTip, and lays out finish distances with the winner
    /// at 0, storing the finishing order in RunV arrays.
    /// </summary>
    public static void CalDefaultWin()
    {
        float lTotalWin;
        int i;
        int j;
        float[] lWinPayOdd = new float[RunV.gNoofRacingHorse+1];
        float[,] lQPayOdd = new float[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];
        float lTotalAvgQ;
        long lTotalOddQ;
        int lHorse1;
        int lHorse2;
        long lTempWin;
        int lIndex;
        float lTempMinWin;
        int[] lPos = new int[5];

        // With gBetPer at 15 the win pool is 600 * 85 / 100 = 510.
        lTotalWin = 600;
        lTotalWin = lTotalWin * (100 - gBetPer) / 100;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // The weight starts at 100 and loses 10 per point of speed below 988 and 2 per point
            // of power below 371; e.g. speed 985 and power 366 give 100 - 30 - 10 = 60.
            gRacUserBetBase[i] = 100;
            gRacUserBetBase[i] = gRacUserBetBase[i] - (988 - RunV.gRacTempSpeed[i]) * 10;
            gRacUserBetBase[i] = gRacUserBetBase[i] - (371 - RunV.gRacTempPower[i]) * 2;

            // Track type and weather adjust the weight by the horse's matching ratings. Running
            // method 1-2 gets +20 in weather 1, and method 3 or above gets +20 in weather 3.
            if (RunV.gRacLand == 1)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] + RunV.gRacHORGreen[i] * 30;
            }
            if (RunV.gRacLand == 3)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] - (4 - RunV.gRacHORDirt[i]) * 10;
            }
            if (RunV.gRacWeather == 1)
            {
                if (RunV.gRacHORRunningMethod[i] <= 2)
                {
                    gRacUserBetBase[i] = gRacUserBetBase[i] + 20;
                }
            }
            else if (RunV.gRacWeather == 2)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] - (3 - RunV.gRacHORRain[i]) * 5;
            }
            else if (RunV.gRacWeather == 3)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] - (3 - RunV.gRacHORRain[i]) * 10;
                if (RunV.gRacHORRunningMethod[i] >= 3)
                {
                    gRacUserBetBase[i] = gRacUserBetBase[i] + 20;
                }
            }
            // At most one distance penalty applies: 5 per 200 the race falls short of the horse's
            // minimum, or 10 per 200 it exceeds the maximum.
            if (RunV.gRacHORMinDistance[i] > RunV.gRacDistance)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] - 5 * ((RunV.gRacHORMinDistance[i] - RunV.gRacDistance) / 200);
            }
            else if (RunV.gRacHORMaxDistance[i] < RunV.gRacDistance)
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] - 10 * ((RunV.gRacDistance - RunV.gRacHORMaxDistance[i]) / 200);
            }
            if (RunV.gRacUserLOCDesc1[i] == RunV.gRacHORLocation[i])
            {
                gRacUserBetBase[i] = gRacUserBetBase[i] + 30;
            }
            // Each condition adds a random bonus and then scales the result: condition 1 keeps the
            // full 0-99 extra, while condition 5 adds 0-39 and keeps 20 percent. Other values
            // leave the weight unchanged.
            switch (RunV.gRacHORCondition[i])
            {
                case 1:
                    gRacUserBetBase[i] = gRacUserBetBase[i] + Mathf.Floor(Random.value * 100);
                    break;
                case 2:
                    gRacUserBetBase[i] = gRacUserBetBase[i] + Mathf.Floor(Random.value * 100);
                    gRacUserBetBase[i] = gRacUserBetBase[i] * 0.8f;
                    break;
                case 3:
                    gRacUserBetBase[i] = gRacUserBetBase[i] + Mathf.Floor(Random.value * 80);
                    gRacUserBetBase[i] = gRacUserBetBase[i] * 0.6f;
                    break;
                case 4:
                    gRacUserBetBase[i] = gRacUserBetBase[i] + Mathf.Floor(Random.value * 60);
                    gRacUserBetBase[i] = gRacUserBetBase[i] * 0.4f;
                    break;
                case 5:
                    gRacUserBetBase[i] = gRacUserBetBase[i] + Mathf.Floor(Random.value * 40);
                    gRacUserBetBase[i] = gRacUserBetBase[i] * 0.2f;
                    break;
            }

            // A weight at or below 0 becomes a random 1 to 5, so every horse keeps a positive
            // weight for the division and draws that follow.
            if (gRacUserBetBase[i] <= 0)
            {
                gRacUserBetBase[i] = Mathf.Floor(Random.value * 5) + 1;
            }
        }

        // Scales the weights so they total about 600; lIndex is an int, so each running sum is
        // truncated. E.g. weights 50, 100 and 150 sum to 300 and become 100, 200 and 300.
        lIndex = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            lIndex = (int)(lIndex + gRacUserBetBase[i]);
        }
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gRacUserBetBase[i] = gRacUserBetBase[i] / lIndex * 600;
        }

        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // Guards the division below by treating a weight of 0 as 1.
            if (gRacUserBetBase[i] == 0)
            {
                lWinPayOdd[i] = 1;
            }
            else
            {
                lWinPayOdd[i] = gRacUserBetBase[i];
            }
        }

        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // The payout is the 510 pool over the weight: a weight of 300 pays 1.7 and a weight of
            // 100 pays 5.1, before RoundWinPay.
            gBetWinPay[i] = RoundWinPay(lTotalWin / lWinPayOdd[i]);
        }

        // Counts horses for each running method 1-4; other values are not counted.
        lPos[1] = 0;
        lPos[2] = 0;
        lPos[3] = 0;
        lPos[4] = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            switch (RunV.gRacHORRunningMethod[i])
            {
                case 1:
                    lPos[1] = lPos[1] + 1;
                    break;
                case 2:
                    lPos[2] = lPos[2] + 1;
                    break;
                case 3:
                    lPos[3] = lPos[3] + 1;
                    break;
                case 4:
                    lPos[4] = lPos[4] + 1;
                    break;
            }
        }

        // This +20 boost comes after the win payouts are fixed, so it changes pair odds, the
        // finish draw and the tips but not gBetWinPay. If exactly one horse uses method 1 or 2 it
        // is boosted; otherwise, if exactly two use 3 or 4, both are.
        if (lPos[1] + lPos[2] == 1)
        {
            for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            {
                if (RunV.gRacHORRunningMethod[i] <= 2)
                {
                    lWinPayOdd[i] = lWinPayOdd[i] + 20;
                }
            }
        }
        else if (lPos[3] + lPos[4] == 2)
        {
            for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            {
                if (RunV.gRacHORRunningMethod[i] >= 3)
                {
                    lWinPayOdd[i] = lWinPayOdd[i] + 20;
                }
            }
        }

        lTotalAvgQ = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                if (i != j)
                {
                    // A pair's weight is the product of its two horse weights less a random 0 to
                    // 9; a result at or below 0 becomes a random 1 to 5, so every pair weight
                    // stays positive.
                    lQPayOdd[i, j] = lWinPayOdd[i] * lWinPayOdd[j] - Mathf.Floor(Random.value * 10);
                    if (lQPayOdd[i, j] <= 0)
                    {
                        lQPayOdd[i, j] = Mathf.Floor(Random.value * 5) + 1;
                    }
                    lTotalAvgQ = lTotalAvgQ + lQPayOdd[i, j];
                }
            }
        }

        // The pair pool is 85 percent of the summed pair weights.
        lTotalWin = lTotalAvgQ * (100 - gBetPer) / 100;

        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                if (i != j)
                {
                    // (lQPayOdd / lTotalAvgQ) * lTotalAvgQ is just the pair weight, so the payout
                    // is the pool over that weight; e.g. a total of 10000 and a weight of 500 give
                    // 8500 / 500 = 17.
                    gBetQPay[i, j] = RoundQPay(lTotalWin / ((lQPayOdd[i, j] / lTotalAvgQ) * lTotalAvgQ));
                }
            }
        }

        // Weighted draw over all pairs in the same i<j order that was used to build lTotalAvgQ.
        // The running sum is rounded up at each step, so it ends at or above the largest draw and
        // some pair is always picked.
        lTempWin = (long)(Mathf.Floor(Random.value * lTotalAvgQ) + 1);
        lTotalOddQ = 0;
        lHorse1 = 0;
        lHorse2 = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
        {
            for (j = i + 1; j <= RunV.gNoofRacingHorse; j++)
            {
                lTotalOddQ = (long)Mathf.Ceil(lTotalOddQ + lQPayOdd[i, j]);
                if (lTotalOddQ >= lTempWin)
                {
                    lHorse1 = i;
                    lHorse2 = j;
                    break;
                }
            }
            // The break above only leaves the inner loop; this check ends the outer loop once a
            // pair is found.
            if (lHorse1 > 0 && lHorse2 > 0)
            {
                break;
            }
        }

        // Orders the drawn pair in proportion to the two win weights. With weights 200 and 100 the
        // draw runs from 1 to 300, and any value up to 200 makes lHorse1 the winner, about two
        // chances in three.
        lTotalOddQ = (long)(lWinPayOdd[lHorse1] + lWinPayOdd[lHorse2]);
        lTempWin = (long)(Mathf.Floor(Random.value * lTotalOddQ) + 1);

        if (lTempWin <= lWinPayOdd[lHorse1])
        {
            gFirstHorseNo = lHorse1;
            gSecondHorseNo = lHorse2;
        }
        else
        {
            gFirstHorseNo = lHorse2;
            gSecondHorseNo = lHorse1;
        }

        // Four separate tip sheets are drawn from the same boosted weights, so they can differ
        // from each other and from the drawn result.
        getTip(1, lWinPayOdd);
        getTip(2, lWinPayOdd);
        getTip(3, lWinPayOdd);
        getTip(4, lWinPayOdd);


        // Every horse starts at a random distance from -999 to 0.
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            RunV.gRacHORWinDistance[i] = Mathf.Floor(Random.value * 1000) * (-1);
        }

        // Finds the leading horse outside the top two. -10000 lies below every starting distance,
        // and only a strictly larger distance replaces the pick, so a tie keeps the lower horse
        // number.
        lHorse1 = 0;
        lTempMinWin = -10000;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            if (!(i == gFirstHorseNo || i == gSecondHorseNo || RunV.gRacHORWinDistance[i] <= lTempMinWin))
            {
                lTempMinWin = RunV.gRacHORWinDistance[i];
                lHorse1 = i;
            }
        }

        // Puts the runner-up at least 25 ahead of that horse: 50-99 when the runner-up has the
        // lower weight, otherwise a gap that grows with the weight difference, e.g. a difference
        // of 45 gives 200-249. This keeps the runner-up ahead of every horse outside the top two.
        if (lWinPayOdd[gSecondHorseNo] < lWinPayOdd[lHorse1])
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (50 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gSecondHorseNo] - lWinPayOdd[lHorse1] >= 50)
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (300 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gSecondHorseNo] - lWinPayOdd[lHorse1] >= 40)
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (200 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gSecondHorseNo] - lWinPayOdd[lHorse1] >= 30)
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (100 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gSecondHorseNo] - lWinPayOdd[lHorse1] >= 20)
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (50 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gSecondHorseNo] - lWinPayOdd[lHorse1] >= 10)
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (40 + Mathf.Floor(Random.value * 50));
        }
        else
        {
            RunV.gRacHORWinDistance[gSecondHorseNo] = RunV.gRacHORWinDistance[lHorse1] + (25 + Mathf.Floor(Random.value * 50));
        }

        // Places the winner ahead of the runner-up by the same gap rule, so the drawn first and
        // second always finish in that order.
        if (lWinPayOdd[gFirstHorseNo] < lWinPayOdd[gSecondHorseNo])
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (50 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gFirstHorseNo] - lWinPayOdd[gSecondHorseNo] >= 50)
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (300 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gFirstHorseNo] - lWinPayOdd[gSecondHorseNo] >= 40)
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (200 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gFirstHorseNo] - lWinPayOdd[gSecondHorseNo] >= 30)
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (100 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gFirstHorseNo] - lWinPayOdd[gSecondHorseNo] >= 20)
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (50 + Mathf.Floor(Random.value * 50));
        }
        else if (lWinPayOdd[gFirstHorseNo] - lWinPayOdd[gSecondHorseNo] >= 10)
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (40 + Mathf.Floor(Random.value * 50));
        }
        else
        {
            RunV.gRacHORWinDistance[gFirstHorseNo] = RunV.gRacHORWinDistance[gSecondHorseNo] + (25 + Mathf.Floor(Random.value * 50));
        }


        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // Start values lie between RunV.gRacLastDistance[1] - 10000 and
            // RunV.gRacLastDistance[1]; the other AI fields are zeroed here and refilled below.
            RunV.gRacRunAIWinnerStart[i] = RunV.gRacLastDistance[1] - Mathf.Floor(Random.value * 10001);
            RunV.gRacRunAIWinner[i] = 0;
            RunV.gRacRunAIWinnerDis[i] = 0;
            RunV.gRacRunAIWinnerTempDis[i] = 0;
        }
    
        // Sorting high to low leaves RunV.gRacPrediction holding the finishing order, with
        // gFirstHorseNo first.
        SortFunc2(RunV.gRacHORWinDistance, false, RunV.gNoofRacingHorse);
   
        // Shifts every distance by the winner's, so the winner ends at 0 and all others below it;
        // e.g. a winner at -120 and a runner-up at -200 become 0 and -80.
        if (RunV.gRacHORWinDistance[gFirstHorseNo] != 0)
        {
            lTempMinWin = RunV.gRacHORWinDistance[gFirstHorseNo];

            for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            {
                RunV.gRacHORWinDistance[RunV.gRacPrediction[i]] = RunV.gRacHORWinDistance[RunV.gRacPrediction[i]] - lTempMinWin; //move closer to start
            }
        }

        // Copies the finishing order and distances by position, so RunV.gRacRunAIWinner[1] is the
        // winner and RunV.gRacRunAIWinnerTempDis starts equal to the distance.
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            RunV.gRacRunAIWinner[i] = RunV.gRacPrediction[i];
            RunV.gRacRunAIWinnerDis[i] = RunV.gRacHORWinDistance[RunV.gRacPrediction[i]];
            RunV.gRacRunAIWinnerTempDis[i] = RunV.gRacRunAIWinnerDis[i];
        }
    }

    /// <summary>
    /// Draws up to four different horses in proportion to lTotalNo and marks them 1 to 4 on tip
    /// sheet lTipNo; the third and fourth picks are each tried only about one time in three.
    /// </summary>
    public static void getTip(int lTipNo, float[] lTotalNo)
    {
        long lSumTotal;
        int i;
        int j;
        long lTemp;
        long lTotal;
        int lHorseFirst = 0;
        int lHorseSecond;
        int lHorseThird = 0;
        int lHorseFourth = 0;

        // Weights are summed as a long and truncated at each step; a draw from 1 to that sum picks
        // the first horse whose running total reaches it. E.g. weights 100, 200 and 300 with a
        // draw of 250 reach 300 at horse 2.
        lSumTotal = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            lSumTotal = (long)(lSumTotal + lTotalNo[i]);
        }

        lTemp = (long)(Mathf.Floor(Random.value * lSumTotal) + 1);
        lTotal = 0;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            lTotal = (long)(lTotal + lTotalNo[i]);
            if (lTotal >= lTemp)
            {
                lHorseFirst = i;
                break;
            }
        }

        lHorseSecond = 0;
        // Allows up to 20 redraws to find a horse other than the first; a redraw that lands on the
        // first is discarded, and if all 20 do, lHorseSecond stays 0.
        for (j = 1; j <= 20; j++)
        {
            lTemp = (long)(Mathf.Floor(Random.value * lSumTotal) + 1);
            lTotal = 0;
            for (i = 1; i <= RunV.gNoofRacingHorse; i++)
            {
                lTotal = (long)(lTotal + lTotalNo[i]);
                if (lTotal >= lTemp)
                {
                    if (i == lHorseFirst)
                    {
                        break;
                    }
                    else
                    {
                        lHorseSecond = i;
                        break;
                    }
                }
            }
            if (lHorseSecond > 0)
            {
                break;
            }
        }

        // Floor(Random.value * 3) equals 1 for about a third of values, so a third pick is tried
        // only that often, with up to 50 redraws that skip the earlier picks.
        if (Mathf.Floor(Random.value * 3) == 1)
        {
            lHorseThird = 0;
            for (j = 1; j <= 50; j++)
            {
                lTemp = (long)(Mathf.Floor(Random.value * lSumTotal) + 1);
                lTotal = 0;
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    lTotal = (long)(lTotal + lTotalNo[i]);
                    if (lTotal >= lTemp)
                    {
                        if (i == lHorseFirst || i == lHorseSecond)
                        {
                            break;
                        }
                        else
                        {
                            lHorseThird = i;
                            break;
                        }
                    }
                }
                if (lHorseThird > 0)
                {
                    break;
                }
            }
        }

        // The fourth pick has its own independent one-in-three chance and skips all three earlier
        // picks.
        if (Mathf.Floor(Random.value * 3) == 1)
        {
            lHorseFourth = 0;
            for (j = 1; j <= 50; j++)
            {
                lTemp = (long)(Mathf.Floor(Random.value * lSumTotal) + 1);
                lTotal = 0;
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    lTotal = (long)(lTotal + lTotalNo[i]);
                    if (lTotal >= lTemp)
                    {
                        if (i == lHorseFirst || i == lHorseSecond || i == lHorseThird)
                        {
                            break;
                        }
                        else
                        {
                            lHorseFourth = i;
                            break;
                        }
                    }
                }
                if (lHorseFourth > 0)
                {
                    break;
                }
            }
        }

        // Clears the chosen sheet, then marks each pick; a pick left at 0 writes its mark into
        // slot 0, outside the 1-based range the loops read.
        switch (lTipNo)
        {
            case 1:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    RunV.gRacHORTip1[i] = 0;
                }
                RunV.gRacHORTip1[lHorseFirst] = 1;
                RunV.gRacHORTip1[lHorseSecond] = 2;
                RunV.gRacHORTip1[lHorseThird] = 3;
                RunV.gRacHORTip1[lHorseFourth] = 4;
                break;
            case 2:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    RunV.gRacHORTip2[i] = 0;
                }
                RunV.gRacHORTip2[lHorseFirst] = 1;
                RunV.gRacHORTip2[lHorseSecond] = 2;
                RunV.gRacHORTip2[lHorseThird] = 3;
                RunV.gRacHORTip2[lHorseFourth] = 4;
                break;
            case 3:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    RunV.gRacHORTip3[i] = 0;
                }
                RunV.gRacHORTip3[lHorseFirst] = 1;
                RunV.gRacHORTip3[lHorseSecond] = 2;
                RunV.gRacHORTip3[lHorseThird] = 3;
                RunV.gRacHORTip3[lHorseFourth] = 4;
                break;
            case 4:
                for (i = 1; i <= RunV.gNoofRacingHorse; i++)
                {
                    RunV.gRacHORTip4[i] = 0;
                }
                RunV.gRacHORTip4[lHorseFirst] = 1;
                RunV.gRacHORTip4[lHorseSecond] = 2;
                RunV.gRacHORTip4[lHorseThird] = 3;
                RunV.gRacHORTip4[lHorseFourth] = 4;
                break;
        }
    }

    /// <summary>
    /// Bubble-sorts horse numbers 1..lNoofSort into RunV.gRacPrediction by their value in
    /// lSortArray, ascending when lFrLowToHigh is true. lSortArray itself is not changed, and equal
    /// values keep horse-number order since only strict comparisons swap. E.g. values 3, 1, 2
    /// sorted ascending give 2, 3, 1.
    /// </summary>
    public static void SortFunc2(float[] lSortArray, bool lFrLowToHigh, int lNoofSort)
    {
        int i;
        int j;
        int lTemp;

        for (i = 1; i <= lNoofSort; i++)
        {
            RunV.gRacPrediction[i] = i;
        }
        for (i = 1; i <= lNoofSort; i++)
        {

            for (j = 1; j <= lNoofSort - i; j++)
            {
                if (lFrLowToHigh)
                {
                    if (lSortArray[RunV.gRacPrediction[j]] > lSortArray[RunV.gRacPrediction[j + 1]])
                    {
                        lTemp = RunV.gRacPrediction[j + 1];
                        RunV.gRacPrediction[j + 1] = RunV.gRacPrediction[j];
                        RunV.gRacPrediction[j] = lTemp;
                    }
                }
                else
                {
                    if (lSortArray[RunV.gRacPrediction[j]] < lSortArray[RunV.gRacPrediction[j + 1]])
                    {
                        lTemp = RunV.gRacPrediction[j + 1];
                        RunV.gRacPrediction[j + 1] = RunV.gRacPrediction[j];
                        RunV.gRacPrediction[j] = lTemp;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Raises anything below gBetMinWin to gBetMinWin, then shapes the value by size: under 1.1 it
    /// goes to PubF.Round with 2, from 1.1 to 9.99 with 1, and anything larger is floored, so 23.7
    /// pays 23. A value just above 9.99, such as 9.995, is floored to 9.
    /// </summary>
    public static float RoundWinPay(float lWinPay)
    {
        float lTemp;

        if (lWinPay < gBetMinWin)
        {
            lTemp = gBetMinWin;
        }
        else if (lWinPay < 1.1)
        {
            lTemp = PubF.Round(lWinPay, 2);
        }
        else if (lWinPay >= 1.1 & lWinPay <= 9.99)
        {
            lTemp = PubF.Round(lWinPay, 1);
        }
        else
        {
            lTemp = Mathf.Floor(lWinPay);
        }
        return lTemp;
    }

    /// <summary>
    /// Uses the same banding as RoundWinPay, with gBetMinQ as the lower bound.
    /// </summary>
    public static float RoundQPay(float lQPay)
    {
        float lTemp;

        if (lQPay < gBetMinQ)
        {
            lTemp = gBetMinQ;
        }
        else if (lQPay < 1.1)
        {
            lTemp = PubF.Round(lQPay, 2);
        }
        else if (lQPay >= 1.1 & lQPay <= 9.99)
        {
            lTemp = PubF.Round(lQPay, 1);
        }
        else
        {
            lTemp = Mathf.Floor(lQPay);
        }
        return lTemp;
    }

}
