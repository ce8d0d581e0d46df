using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CompareTests
{
    // A win of 40 taken to the double-up with a jackpot of 5000. The pick draws reel 0 (the one to beat),
    // the three picked-side reels, then the 1-in-100 chance of a forced line (50: none).
    [Theory]
    [InlineData(new[] { 2, 5, 0, 1, 50 }, 80, 5000)]        // higher: the stake again
    [InlineData(new[] { 3, 3, 0, 1, 50 }, 20, 5020)]        // tie: half to the jackpot
    [InlineData(new[] { 5, 2, 0, 1, 50 }, 0, 5000)]         // lower: lost
    [InlineData(new[] { 5, 4, 4, 4, 50 }, 5200, 1000)]      // lost, but three alike: jackpot + 40x5
    [InlineData(new[] { 0, 7, 8, 7, 50 }, 5480, 1000)]      // won, and the top two mixed: 80 + jackpot + 40x10
    public void DoubleUpPaysByThePickAndTheLine(int[] draws, long win, int jackpot)
    {
        CherryTests.Open();
        CherryTests.Spin(CherryTests.TopRowOfType2, "wait 7");
        S8_Data.JP_Score = 5000;
        Game.Run("click BTN_Compare");
        Assert.Equal("PA_Compare", PlayCherry.PlayFlow_A);
        Assert.Equal("分數:40", Game.Text("Txt_Bet"));
        Assert.Equal("比倍彩金:5,000", Game.Text("Txt_JP"));
        Assert.Equal("2000", Game.Text("Txt_Line9"));

        Game.Queue(draws);
        Game.Run("click BTN_Slt", "wait 12");
        Assert.Equal(win, S8_Data.WinScore);
        Assert.Equal(jackpot, S8_Data.JP_Score);
        if (jackpot != 5000) Assert.Equal(jackpot, PlayerPrefs.GetInt("MyS8_JP_Score"));
        Assert.Equal(win == 0 ? "PB_Over" : "PB_Play", Game.Find<Ani_CompaerUI>("CompareUI01").PlayFlow_B);
        Assert.Equal(win > 0, Game.Find<Button>("BTN_Slt").interactable);

        Game.Run("click BTN_Exit", "wait 10");
        Assert.False(Game.Shown("CompareUI01"));
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        Assert.Equal(9990 + win, S8_Data.MyCredit);
    }

    [Fact]
    public void ExitDuringTheDoubleUpCountsTheStakeAsItStands()
    {
        CherryTests.Open();
        CherryTests.Spin(CherryTests.TopRowOfType2, "wait 7", "click BTN_Compare");
        Game.Queue(2, 5, 0, 1, 50);
        Game.Run("click BTN_Slt", "wait 12", "click BTN_GameExit", "wait 6");
        Assert.Equal("10070", Game.Text("Txt_MyCredit"));
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
    }

    [Fact]
    public void AddScoreDuringTheDoubleUpCountsTheStake()
    {
        CherryTests.Open();
        CherryTests.Spin(CherryTests.TopRowOfType2, "wait 7", "click BTN_Compare", "click BTN_AddSCore", "wait 1");
        Assert.Equal(10030, S8_Data.MyCredit);
        Assert.Contains("BTN_Compare is disabled", Game.Output("click BTN_Compare"));
    }
}
