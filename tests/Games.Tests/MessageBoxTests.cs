/*
 * Checks that the menu's message box closes from its close button, and that an OK on a box set up
 * with "ShowAD" switches Cherry's flow.
 */
using UnityEngine;
using Xunit;

public class MessageBoxTests
{
    [Fact]
    public void MenuBoxClosesAndSendsShowAdToCherry()
    {
        Game.Menu();
        var menu = Game.Find<Ani_GameMenu>("GameMenu");
        Game.Run("click BTN_GetPoint", "tap AllMessageCloseBTN");
        Assert.False(Game.Shown("Tip"));

        menu.Tip.SetActive(true);
        menu.Js_Tip.SetText("GO", "", "", "GO", "ShowAD");
        Game.Run("tap AllMessage_OK");
        Assert.Equal("Pa_Ads_cnt01", PlayCherry.PlayFlow_A);
        Assert.False(Game.Shown("Tip"));
    }
}
