/*
 * Checks the staking, pricing and touch rules of BetF and PubF by calling them directly and
 * reading the static fields they set. WinBet and QBet return 0 when a stake is taken, 1 when
 * credits refuse it and 2 when the slot would pass 99. xUnit builds a new instance for each test,
 * so Game.Launch runs before every one.
 */
using UnityEngine;
using Xunit;

public class BettingRulesTests
{
	public BettingRulesTests()
	{
		Game.Launch();
	}

	[Fact]
	public void WinBetTakesRefusesPastCreditsAndPast99()
	{
		BetF.ClearBet();
		RunV.gCredits = 100;
		Assert.Equal(0, BetF.WinBet(2, 5));
		Assert.Equal(5, BetF.gBetWinBet[2]);
		Assert.Equal(5, BetF.gBetTotalWin);
		Assert.Equal(1, BetF.WinBet(2, 101));
		// 5 already staked plus 94 is exactly 99, so this is taken, and any further credit returns
		// 2.
		Assert.Equal(0, BetF.WinBet(2, 94));
		Assert.Equal(2, BetF.WinBet(2, 1));
		Assert.Equal(99, BetF.gBetWinBet[2]);
	}

	[Fact]
	public void QBetTakesRefusesPastCreditsAndPast99AndClearEmptiesBoth()
	{
		BetF.ClearBet();
		RunV.gCredits = 3;
		Assert.Equal(0, BetF.QBet(1, 4, 3));
		Assert.Equal(1, BetF.QBet(1, 4, 4));
		RunV.gCredits = 200;
		// The 3 already staked plus 97 is 100, past 99, so nothing is added and the slot stays at
		// 3.
		Assert.Equal(2, BetF.QBet(1, 4, 97));
		Assert.Equal(3, BetF.gBetQBet[1, 4]);
		Assert.Equal(0, BetF.WinBet(6, 7));
		BetF.ClearBet();
		Assert.Equal(0, BetF.gBetQBet[1, 4]);
		Assert.Equal(0, BetF.gBetWinBet[6]);
		Assert.Equal(0, BetF.gBetTotalQ + BetF.gBetTotalWin);
	}

	[Fact]
	public void InitBettingPricesEveryHorseAndPairAndMarksTheFavourite()
	{
		BetF.InitBetting();
		for (int lFirst = 1; lFirst <= 6; lFirst++)
		{
			Assert.True(BetF.gBetWinPay[lFirst] > 0);
			Assert.True(BetF.gBetWinPay[BetF.gBetWinHot] <= BetF.gBetWinPay[lFirst]);
			for (int lSecond = lFirst + 1; lSecond <= 6; lSecond++)
				Assert.True(BetF.gBetQPay[lFirst, lSecond] > 0);
		}
	}

	[Fact]
	public void EveryPricingDrawsTwoDifferentFinishers()
	{
		for (int lDraw = 0; lDraw < 300000; lDraw++)
		{
			BetF.CalDefaultWin();
			Assert.True(BetF.gFirstHorseNo > 0 && BetF.gSecondHorseNo > 0 && BetF.gFirstHorseNo != BetF.gSecondHorseNo);
		}
	}

	[Fact]
	public void IsButtonFiresOnANewPressThenAfterTheHoldTimesAndNeverOnTheEdge()
	{
		Rect lRect = new Rect(100, 100, 50, 50);
		PubF.gButLastStr = string.Empty;
		// x 100 is the rect's left edge and y 150 its bottom edge (yMax); a touch on either is
		// refused.
		Assert.False(PubF.isButton(lRect, 100, 120, "A", 20));
		Assert.False(PubF.isButton(lRect, 120, 150, "A", 20));
		Assert.True(PubF.isButton(lRect, 120, 120, "A", 500));
		Assert.False(PubF.isButton(lRect, 120, 120, "A", 300));
		Assert.False(PubF.isButton(lRect, 120, 120, "A", 20));
		Assert.True(PubF.isButton(lRect, 120, 120, "A", 20));
		Assert.False(PubF.isButton(lRect, 120, 120, "A", 20));
		Assert.True(PubF.isButton(lRect, 120, 120, "B", 20));
	}
}
