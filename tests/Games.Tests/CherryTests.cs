/*
 * xUnit tests that play the Cherry slot screen through the player's typed commands and check its
 * text, its static game state and its saved PlayerPrefs. Open enters Cherry from the menu with a
 * chosen credit and round-reward count and returns the screen's script. Spin queues nine reel
 * types through Game.Queue before clicking BTN_Spin, and the reels then show those types, so each
 * expected credit and win can be worked out from S8_Data's lines and Roll_Rate. Waits are in game
 * seconds, and each one runs that many frames at 60 a second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CherryTests
{
    /// <summary>
    /// Only the line {0,1,2} holds three equal types (all 2), so at a bet of 10 the win is 10 ×
    /// Roll_Rate[2] = 10 × 4 = 40; no other row, no column and no diagonal matches.
    /// </summary>
    internal static readonly int[] TopRowOfType2 = { 2, 2, 2, 0, 1, 3, 4, 5, 6 };
    /// <summary>
    /// Nine different types, so no line of three can match and the round pays nothing.
    /// </summary>
    internal static readonly int[] NoLine = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

    // Cherry from the menu, its round reward still far off unless adsLeft says otherwise.
    internal static PlayCherry Open(long credit = 10000, int adsLeft = 5)
    {
        Game.Menu(credit);
        // Set before the click so that the screen opening next sees it; with 1 left, the round
        // reward comes at once (see RoundRewardAndVideoRewardAddCredit).
        PlayerPrefs.SetInt("Ads_cnt", adsLeft);
        Game.Run("click BTN_Cherry", "wait 1");
        return Game.Find<PlayCherry>("Game_CherryUI");
    }

    internal static void Spin(int[] reels, params string[] then)
    {
        // Queued before the click, so the draw that BTN_Spin starts takes these nine values in
        // reel order.
        Game.Queue(reels);
        Game.Run("click BTN_Spin");
        Game.Run(then);
    }

    [Fact]
    public void BetsDoubleAndHalveWithinOneBetAndBetMax()
    {
        Open();
        Game.Run("click BTN_BetAdd");
        Assert.Equal("20", Game.Text("Txt_TotalBet"));
        // Halving stops at OneBet: 20 → 10, and the second BetSub leaves 10.
        Game.Run("click BTN_BetSub", "click BTN_BetSub");
        Assert.Equal("10", Game.Text("Txt_TotalBet"));
        // At a credit of 10000 BetMax is 2560, and BetAdd there leaves the bet unchanged.
        Game.Run("click BTN_BetMax", "click BTN_BetAdd");
        Assert.Equal("2560", Game.Text("Txt_TotalBet"));

        // BetSub during a round has no effect, so the bet is still 2560.
        Spin(NoLine, "click BTN_BetSub");
        Assert.Equal(2560, S8_Data.TotalBet);
    }

    [Theory]
    [InlineData(1000000L, 2560)]
    [InlineData(1000001L, 10240)]
    [InlineData(100000001L, 40960)]
    public void BetMaxFollowsTheCredit(long credit, int betMax)
    {
        Open(credit);
        Game.Run("click BTN_BetMax");
        Assert.Equal(betMax.ToString(), Game.Text("Txt_TotalBet"));
    }

    [Fact]
    public void RoundStopsOnTheResultBoxesTheLineAndCountsTheWin()
    {
        var game = Open();
        Spin(TopRowOfType2);
        // The bet of 10 is taken when the spin starts: 10000 − 10 = 9990. It is shown with a group
        // separator but saved as a plain string, so it is read with GetString, because GetInt
        // gives 0 for a string.
        Assert.Equal("9,990", Game.Text("Txt_Credit"));
        Assert.Equal("9990", PlayerPrefs.GetString("MyS8_Credit"));
        Assert.True(Game.Shown("BTN_Stop"));
        Game.Run("wait 7");

        Assert.Equal("PA_WaitCompare", PlayCherry.PlayFlow_A);
        Assert.Equal("WIN 40", Game.Text("Txt_WinScore"));
        for (int i = 0; i < 9; i++)
        {
            // Reel i shows the sprite whose index is twice its type (type 2 gives Roll_Tx4), and
            // only the three top-row reels of the winning line are boxed.
            Assert.Equal("Roll_Tx" + 2 * TopRowOfType2[i], game.Js_Roll[i].Roll_Img[1].sprite.name);
            Assert.Equal(i < 3, game.Js_Roll[i].Roll_Box.gameObject.activeInHierarchy);
        }
        Assert.True(Game.Shown("Jp_CoinFly_B10"));
        Assert.True(Game.Find<Button>("BTN_Compare").interactable);

        // Taking the score adds the win: 9990 + 40 = 10030.
        Game.Run("click BTN_AddSCore", "wait 1");
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        Assert.Equal("10,030", Game.Text("Txt_Credit"));
        Assert.Equal("10030", PlayerPrefs.GetString("MyS8_Credit"));
        Assert.False(Game.Shown("Jp_CoinFly_B10"));
    }

    [Fact]
    public void BigWinCountsUpAndAWinOverOneHundredThousandSkipsTheDoubleUp()
    {
        Open();
        Game.Run("click BTN_BetMax");
        // Nine reels of type 8 fill all 8 lines, each paying 2560 × 50, so the win is 8 × 128000 =
        // 1024000, far past the big-win bar of 20 × 2560 = 51200.
        Spin(Enumerable.Repeat(8, 9).ToArray(), "wait 6.6");
        Assert.Equal(1024000, S8_Data.WinScore);
        Assert.Equal("1024000", Game.Text("TM_Score"));
        Assert.True(Game.Shown("Jp_CoinFly_BAll"));
        Assert.Equal("PA_AddCoin", PlayCherry.PlayFlow_A);
        Assert.False(Game.Find<Button>("BTN_Compare").interactable);

        Game.Run("wait 5");
        // After the count-up, the credit holds the bet taken and the whole win.
        Assert.Equal(10000 - 2560 + 1024000, S8_Data.MyCredit);
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        Assert.False(Game.Shown("BigWin02"));
    }

    [Fact]
    public void StopCutsTheReelsShort()
    {
        var game = Open();
        // 1.5 seconds in, the reels are still rolling.
        Spin(NoLine, "wait 1.5");
        Assert.Equal("PA_Roll", PlayCherry.PlayFlow_A);
        Game.Run("click BTN_Stop", "wait 1");
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        // Reel 8 of NoLine is type 8, so after Stop it shows Roll_Tx16.
        Assert.Equal("Roll_Tx16", game.Js_Roll[8].Roll_Img[1].sprite.name);
    }

    [Fact]
    public void AutoPlaySpinsCountsAndSpinsAgainUntilTurnedOff()
    {
        Open();
        // Nine values cover the first auto round only.
        Game.Queue(TopRowOfType2);
        Game.Run("click BTN_AutoPlay");
        Assert.True(Game.Shown("Img_IsAuto"));
        Assert.Equal("PA_Roll", PlayCherry.PlayFlow_A);
        Game.Run("wait 10.5");
        // After 10.5 seconds the first round's 40 has been added and the second round's bet taken:
        // 10000 − 10 + 40 − 10 = 10020.
        Assert.Equal(10000 - 10 + 40 - 10, S8_Data.MyCredit);
        Assert.Equal("PA_Roll", PlayCherry.PlayFlow_A);

        // With auto play off, the running round ends and no new round starts within 20 seconds.
        Game.Run("click BTN_AutoPlay", "wait 20");
        Assert.False(Game.Shown("Img_IsAuto"));
        Assert.NotEqual("PA_Roll", PlayCherry.PlayFlow_A);
    }

    [Fact]
    public void PayTableShowsAndHides()
    {
        Open();
        Game.Run("click BTN_PayTable");
        Assert.True(Game.Shown("PayTableUI"));
        Game.Run("click BTN_PayTable");
        Assert.False(Game.Shown("PayTableUI"));
    }

    [Fact]
    public void RoundRewardAndVideoRewardAddCredit()
    {
        // With one round left, opening the game pays a 1000-point reward at once (10000 + 1000 =
        // 11000) in a box whose OK reads GO.
        Open(10000, 1);
        Assert.Equal("PA_Ads_cnt", PlayCherry.PlayFlow_A);
        Assert.Equal(11000, S8_Data.MyCredit);
        Assert.Equal("GO", Game.Find<TextMesh>("TM_TextOK").text);
        // Tapping the OK collider goes on to the video wait, shown by WaitUI; two seconds later
        // play resumes and Ads_cnt reads 2.
        Game.Run("tap AllMessage_OK", "wait 0.1");
        Assert.Equal("PA_Ads_cnt02", PlayCherry.PlayFlow_A);
        Assert.True(Game.Shown("WaitUI"));
        Game.Run("wait 2");
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        Assert.Equal(2, PlayerPrefs.GetInt("Ads_cnt"));

        // With IsVideoShowed at Show_Ok, the game adds 3000 within a second: 11000 + 3000 = 14000.
        AdmobInfo.IsVideoShowed = "Show_Ok";
        Game.Run("wait 1");
        Assert.Equal(14000, S8_Data.MyCredit);
        Assert.Equal("14000", PlayerPrefs.GetString("MyS8_Credit"));
        Assert.Equal("補點成功!\n\n+ 3000 點\n\n現有：14000", Game.Box());
        Game.Run("tap AllMessageCloseBTN");
        Assert.False(Game.Shown("Tip"));
    }

    [Fact]
    public void SoundMutesAndExitWritesTheCreditBack()
    {
        var game = Open();
        Game.Run("click MyBTN_SoundOff");
        // Muting sets the screen's AudioSource volume to 0 and gives the button its second sprite;
        // unmuting restores 0.6.
        Assert.Equal(0f, game.GetComponent<AudioSource>().volume);
        Assert.Equal("Sound_Tx1", Game.Find<Button>("MyBTN_SoundOff").image.sprite.name);
        Game.Run("click MyBTN_SoundOff");
        Assert.Equal(0.6f, game.GetComponent<AudioSource>().volume);

        Game.Run("click BTN_BetAdd");
        // A bet of 20 on a losing round gives 10000 − 20 = 9980, which is written back to GameData
        // on leaving.
        Spin(NoLine, "wait 6", "click BTN_GameExit");
        Assert.Equal(9980, GameData.MyCredit);
        Game.Run("wait 6");
        // The menu shows the credit without a group separator once the six seconds have passed.
        Assert.Equal("9980", Game.Text("Txt_MyCredit"));
    }

    [Fact]
    public void ExitMidRoundCountsTheWinAndTheNextVisitPlays()
    {
        Open();
        // Leaving half a second into a winning round still counts the win: 10000 − 10 + 40 =
        // 10030.
        Spin(TopRowOfType2, "wait 0.5", "click BTN_GameExit", "wait 6");
        Assert.Equal("10030", Game.Text("Txt_MyCredit"));
        Game.Run("click BTN_Cherry", "wait 1");
        Spin(NoLine);
        Assert.Equal("PA_Roll", PlayCherry.PlayFlow_A);
        // The next visit plays from that credit: 10030 − 10 = 10020.
        Assert.Equal("10,020", Game.Text("Txt_Credit"));

        // With the round reward's box open, the next visit goes on as its GO would.
        Open(10000, 1);
        Game.Run("click BTN_GameExit", "wait 6", "click BTN_Cherry", "wait 1");
        Assert.Equal("PA_Play", PlayCherry.PlayFlow_A);
        Assert.Equal(2, PlayerPrefs.GetInt("Ads_cnt"));
        // 11000 is a single reward of 1000 on top of 10000, so leaving with the box open does not
        // pay it twice.
        Assert.Equal(11000, S8_Data.MyCredit);
    }

    [Fact]
    public void CabinetLampsRunRound()
    {
        Open();
        var lamps = Game.Find<Ani_RunLight>("RunLight").R_Light;
        // Each lamp's sprite name and alpha are joined into one string, which must change within
        // half a second as the lamps move on.
        string lit = string.Join(",", lamps.Select(l => l.sprite?.name + l.color.a));
        Game.Run("wait 0.5");
        Assert.NotEqual(lit, string.Join(",", lamps.Select(l => l.sprite?.name + l.color.a)));
    }
}
