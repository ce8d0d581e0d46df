/*
 * Plays the fruit machine from the menu through its whole round: placing and clearing bets,
 * spinning, landing on a light, the lucky-ball multiplier, the credit top-up, the round reward
 * box, sound, and exit. Every test opens the game with Open, which sets the save's credit and
 * round counter first. Random draws are queued ahead in the order the round takes them, so each
 * light and payout can be computed exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FruitMaTests
{
    // The fruit machine from the menu, its round reward still far off unless adsLeft says otherwise.
    static PlayFruitMa Open(long credit = 10000, int adsLeft = 5)
    {
        Game.Menu(credit);
        // With adsLeft at 1, the reward comes as soon as the game opens, and the counter is then
        // reset to 2.
        PlayerPrefs.SetInt("Ads_cnt01", adsLeft);
        Game.Run("click BTN_S8Fruit", "wait 1");
        return Game.Find<PlayFruitMa>("Game_FruitMaUI");
    }

    [Fact]
    public void BetsAddUpClearAndEnableSpin()
    {
        Open();
        // With no bet placed, the spin button stays off.
        Assert.Contains("BTN_Spin is disabled", Game.Output("click BTN_Spin"));
        // Each click adds 50 to its fruit, so Bet0 holds 50, Bet3 holds 100, and the total is 150.
        Game.Run("click BTN_Bet0", "click BTN_Bet3", "click BTN_Bet3");
        Assert.Equal("50", Game.Text("Txt_MyBet0"));
        Assert.Equal("100", Game.Text("Txt_MyBet3"));
        Assert.Equal("150", Game.Text("Txt_TotalBet"));
        Assert.True(Game.Find<Button>("BTN_Spin").interactable);

        Game.Run("click BTN_BetClear");
        Assert.Equal("0", Game.Text("Txt_MyBet3"));
        Assert.Equal("0", Game.Text("Txt_TotalBet"));
        Assert.False(Game.Find<Button>("BTN_Spin").interactable);
    }

    [Fact]
    public void BetsStopAtTheFruitCapAndAtTheCredit()
    {
        Open();
        // Twenty clicks reach the cap of 1000, so the twenty-first, which would make 1050, is
        // refused with the cap tip.
        for (int i = 0; i < 21; i++) Game.Run("click BTN_Bet1");
        Assert.Equal("1000", Game.Text("Txt_MyBet1"));
        Assert.Equal("已達單注下注上限！！", Game.Text("Txt_GameTip"));

        Open(120);
        // With 120 credit, 50 + 50 = 100 is accepted, but a third 50 would make 150, so Bet5 stays
        // at 0.
        Game.Run("click BTN_Bet0", "click BTN_Bet2", "click BTN_Bet5");
        Assert.Equal("100", Game.Text("Txt_TotalBet"));
        Assert.Equal("0", Game.Text("Txt_MyBet5"));
        Assert.Equal("點數不足！！", Game.Text("Txt_GameTip"));
    }

    // Randoms in draw order: lucky ball, its type, the light, and for a bonus light the count and start.
    [Theory]
    [InlineData(new[] { 3, 0, 4 }, "0,3", 300)]          // light 4 is fruit 4 at rate 6
    [InlineData(new[] { 3, 0, 3 }, "0,3", 0)]            // light 3 is fruit 6, not bet
    [InlineData(new[] { 3, 0, 1, 3, 0 }, "0,2", 300)]    // bonus: lights 2 (50x4), 7 (50x2) and 11 (no bet)
    [InlineData(new[] { 7, 2, 4 }, "0,3", 3000)]         // lucky ball 7 multiplies 300 by 10
    public void RoundLandsOnTheLightAndCountsTheWinIntoCredit(int[] draws, string bets, int win)
    {
        // Bets "0,3" stake 100 in total, so the credit reads 9,900 right after the spin, before
        // any win is added.
        var game = Open();
        foreach (var b in bets.Split(',')) Game.Run("click BTN_Bet" + b);
        Game.Queue(draws);
        Game.Run("click BTN_Spin");
        Assert.Equal("$:9,900", Game.Text("Txt_Credit"));
        Game.Run("wait 20");

        Assert.Equal("PA_Play", PlayFruitMa.PlayFlow_A);
        // The light index is zero-based, so light 4 is element 3; the light the round landed on
        // ends up fully transparent.
        Assert.Equal(0f, game.Js_Open.L_RunLight[draws[2] - 1].color.a);
        Assert.Equal(win, Ma_Data.WinScore);
        Assert.Equal(9900 + win, Ma_Data.MyCredit);
        // Only a win is checked against the saved credit string.
        if (win > 0) Assert.Equal((9900 + win).ToString(), PlayerPrefs.GetString("MyS8_Credit"));
        Assert.True(Game.Find<Button>("BTN_Spin").interactable);
    }

    [Fact]
    public void LuckyBallStopsOnItsTypeAndShowsTheRate()
    {
        var game = Open();
        Game.Run("click BTN_Bet3");
        // Ball 7 with type 3 on light 4: a 50 bet at rate 6 pays 300, and the x5 rate shown makes
        // it 1500.
        Game.Queue(7, 3, 4);
        Game.Run("click BTN_Spin", "wait 5");
        Assert.True(Game.Shown("Js_AniLuckBall"));
        Assert.True(Game.Shown("WinLuckLight"));
        Assert.False(Game.Shown("BTN_Spin"));
        Game.Run("wait 4");
        Assert.Equal("x5", Game.Text("Txt_WinRate"));
        // The ball image lit is the one at the drawn type, 3.
        Assert.Equal(Color.yellow, game.Js_AniLuckBall.Img_LuckBall[3].color);
        Assert.Equal(1500, Ma_Data.WinScore);

        // The win light turns while the win counts up.
        var light = Game.Find<Ani_WinLight>("WinLight");
        // The z rotation is read twice, half a second apart, to show the light is turning.
        float turn = light.rc.rotation.z;
        Game.Run("wait 0.5");
        Assert.NotEqual(turn, light.rc.rotation.z);
        Game.Run("wait 6");
        Assert.False(Game.Shown("Js_AniLuckBall"));
        Assert.False(Game.Shown("WinLight"));
    }

    [Fact]
    public void ShortCreditGivesTenThousandWithItsBox()
    {
        Open(180);
        // 150 staked from 180 leaves 30, and light 3 pays nothing, so the next spin cannot cover
        // the 150 still bet. 10000 is added instead, giving 10030, and that total is saved.
        Game.Run("click BTN_Bet0", "click BTN_Bet0", "click BTN_Bet0");
        Game.Queue(3, 0, 3);
        Game.Run("click BTN_Spin", "wait 12", "click BTN_Spin");
        Assert.Equal("分數不足！！", Game.Text("Txt_GameTip"));
        Assert.Equal(10030, Ma_Data.MyCredit);
        Assert.Equal("10030", Game.Text("Txt_Credit"));
        Assert.Equal("+ 10000 分\n\n$：10030", Game.Box());
        Assert.Equal("10030", PlayerPrefs.GetString("MyS8_Credit"));
    }

    [Fact]
    public void RoundRewardGivesAThousandAndItsGoBoxLeadsBackToPlay()
    {
        // Opening with 10000 credit and the counter at 1 pays 1000 at once, making 11000.
        Open(10000, 1);
        Assert.Equal("PA_Ads_cnt", PlayFruitMa.PlayFlow_A);
        Assert.Equal("11000", Game.Text("Txt_Credit"));
        Assert.Equal("Spin 2次任務成功!\n\n+ 1000 分", Game.Box());
        Assert.Equal("GO", Game.Find<TextMesh>("TM_TextOK").text);

        // Tapping the GO box hides it and shows WaitUI through PA_Ads_cnt02 for 2 seconds before
        // play resumes.
        Game.Run("tap AllMessage_OK", "wait 0.1");
        Assert.False(Game.Shown("Tip"));
        Assert.True(Game.Shown("WaitUI"));
        Assert.Equal("PA_Ads_cnt02", PlayFruitMa.PlayFlow_A);
        Game.Run("wait 2");
        Assert.Equal("PA_Play", PlayFruitMa.PlayFlow_A);
        Assert.False(Game.Shown("WaitUI"));
        Assert.Equal(2, PlayerPrefs.GetInt("Ads_cnt01"));
        Assert.Equal("Ads: 2", Game.Text("Txt_AdsCnt"));
    }

    [Fact]
    public void SpinSavesTheStakeAndExitMidRoundCountsTheRestOfTheWin()
    {
        Open();
        Game.Run("click BTN_Bet0", "click BTN_Bet3");
        // As in the first round row, light 4 pays 300 on the 50 bet on Bet3. The stake is saved as
        // 9900 at the spin, before any result.
        Game.Queue(3, 0, 4);
        Game.Run("click BTN_Spin");
        Assert.Equal("9900", PlayerPrefs.GetString("MyS8_Credit"));
        // Waits in 0.1-second steps, for up to 10 seconds, until the win starts counting.
        for (int i = 0; i < 100 && PlayFruitMa.PlayFlow_A != "PA_AddScore"; i++) Game.Run("wait 0.1");
        Game.Run("click BTN_GameExit", "wait 6");
        // Exiting mid-count still adds the full 300, so the menu shows 9900 + 300 = 10200.
        Assert.Equal("10200", Game.Text("Txt_MyCredit"));
    }

    [Fact]
    public void SoundTogglesAndExitWritesTheCreditBack()
    {
        Open();
        Game.Run("click MyBTN_SoundOff");
        Assert.True(AudioListener.pause);
        Assert.Equal("Sound_Tx1", Game.Find<Button>("MyBTN_SoundOff").image.sprite.name);
        Game.Run("click MyBTN_SoundOff");
        Assert.False(AudioListener.pause);
        Assert.Equal("Sound_Tx0", Game.Find<Button>("MyBTN_SoundOff").image.sprite.name);

        Game.Run("click BTN_Bet0");
        // Light 2 pays 50 x 4 = 200, so 10000 - 50 + 200 = 10150.
        Game.Queue(3, 0, 2);
        Game.Run("click BTN_Spin", "wait 12", "click BTN_GameExit");
        // The credit is handed back to the menu on the exit click itself, before the loading
        // screen has finished.
        Assert.Equal(10150, GameData.MyCredit);
        Assert.True(Game.Shown("Loading"));
        Game.Run("wait 6");
        Assert.Equal("10150", Game.Text("Txt_MyCredit"));
    }
}
