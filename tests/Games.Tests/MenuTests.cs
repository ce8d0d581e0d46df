/*
 * Walks the game menu through its paths: the privacy prompt on a first start, banner commands, the
 * get-point box with and without a loaded video, the more-games link, opening each game, quitting,
 * and reward flags. Ad state is set directly on the shared static fields, and the tests read the
 * fields back to see what the menu asked for.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuAsksPrivacyOnceShowsTheNoVideoBoxAndOpensTheGames()
    {
        // The save is empty here, so the prompt appears once the 6-second loading ends, and the
        // banner is hidden while it is shown.
        Game.Start();
        Game.Run("wait 6");
        Assert.True(Game.Shown("PrivacyUI01"));
        Assert.Equal("Hide", AdmobInfo.BannerCmd);
        Game.Run("click BTN_OK");
        Assert.False(Game.Shown("PrivacyUI01"));
        Assert.Equal("Show", AdmobInfo.BannerCmd);

        // A restart on the same save asks no more.
        GameObject.scene.Clear();
        // Only the scene is cleared, not the save, so the OK written before still stands.
        Player.Begin();
        Game.Run("wait 6");
        Assert.False(Game.Shown("PrivacyUI01"));

        // Reset left IsVideoLoaded empty, so the no-video box appears.
        Game.Run("click BTN_GetPoint");
        Assert.Equal("目前無影片!!", Game.Box());
        Game.Run("tap AllMessage_OK");
        Assert.False(Game.Shown("Tip"));

        // Output captures the console, where the link click is printed.
        Assert.Contains("OpenURL https://", Game.Output("click BTN_MoreGame"));
        Game.Run("click BTN_S8Fruit");
        Assert.True(Game.Shown("Game_FruitMaUI"));
        Assert.False(Game.Shown("GameMenu"));
    }

    [Fact]
    public void CherryOpensFromTheMenuAndExitQuits()
    {
        Game.Menu();
        Game.Run("click BTN_Cherry");
        Assert.True(Game.Shown("Game_CherryUI"));
        Assert.False(Game.Shown("GameMenu"));

        // A fresh menu is needed, since the previous game replaced it.
        Game.Menu();
        Game.Run("click BTN_Exit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void AnAdRewardFlagGivesThreeThousandOnce()
    {
        Game.Menu();
        // After a one-second wait the flag pays 3000. The Admob flag then pays another 3000 and is
        // cleared, so it does not pay twice.
        UnityAdsInfo.Ads_Flow = "ShowAds_OK";
        Game.Run("wait 1");
        Assert.Equal("13000", Game.Text("Txt_MyCredit"));
        Assert.Equal("+ 3000 分\n\n$：13000", Game.Box());
        AdmobInfo.IsVideoShowed = "Show_Ok";
        Game.Run("wait 1");
        Assert.Equal(16000, GameData.MyCredit);
        Assert.Equal("", AdmobInfo.IsVideoShowed);
    }

    [Fact]
    public void GetPointWithAVideoLoadedAsksAndGoRequestsIt()
    {
        Game.Menu();
        AdmobInfo.IsVideoLoaded = "Yes";
        Game.Run("click BTN_GetPoint");
        Assert.Equal("OK", Game.Find<TextMesh>("TM_TextGO").text);
        // NO closes the box and leaves the loaded video untouched.
        Game.Run("tap AllMessage_NO");
        Assert.False(Game.Shown("Tip"));
        Assert.Equal("Yes", AdmobInfo.IsVideoLoaded);

        // GO only requests the video by setting "Show"; the credit stays at 10000 until a reward
        // flag arrives.
        Game.Run("click BTN_GetPoint", "tap AllMessage_GO");
        Assert.Equal("Show", AdmobInfo.IsVideoLoaded);
        Assert.False(Game.Shown("Tip"));
        Assert.Equal(10000, GameData.MyCredit);
    }
}
