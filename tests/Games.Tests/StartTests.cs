/*
 * Covers the loading screen: on an empty save it writes the default credit and jackpot, blinks its
 * loading text, and then opens the menu; on an existing save it restores the credit, from a long
 * or an int, and a jackpot. Every case waits the same 6 seconds before reading the menu.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartWritesDefaultsBlinksAndOpensTheMenu()
    {
        Game.Start();
        // At 0.35 seconds the loading text is hidden; by 0.65 seconds it shows again.
        Game.Run("wait 0.35");
        Assert.False(Game.Shown("Txt_Load"));
        Game.Run("wait 0.3");
        Assert.True(Game.Shown("Txt_Load"));
        Assert.Equal("10000", PlayerPrefs.GetString("MyS8_Credit"));
        Assert.Equal(1000, PlayerPrefs.GetInt("MyS8_JP_Score"));
        // The defaults are already saved at this point, but the menu does not exist yet.
        Assert.Null(Game.Find<Ani_GameMenu>("GameMenu"));

        Game.Run("wait 5");
        Assert.False(Game.Shown("Loading"));
        Assert.Equal("10000", Game.Text("Txt_MyCredit"));
    }

    [Theory]
    [InlineData("long", 123456789012L, 5000, 123456789012L, 5000)]   // a credit past int's range
    [InlineData("int", 777L, 5000, 777L, 5000)]                       // an older int save
    [InlineData("long", 79L, 999, 10000L, 1000)]                     // refilled; jackpot at least 1000
    public void LoadingRestoresTheSave(string kind, long saved, int jackpot, long credit, int jackpotAfter)
    {
        // Reset alone gives an empty save, which is then written by hand before the start.
        Game.Reset();
        // An int form is stored by PlayerPrefs.SetInt, a long form by MyTools.SetLong; both are
        // read back as 777 or 123456789012.
        if (kind == "int") PlayerPrefs.SetInt("MyS8_Credit", (int)saved); else MyTools.SetLong("MyS8_Credit", saved);
        PlayerPrefs.SetInt("MyS8_JP_Score", jackpot);
        Player.Begin();
        Game.Run("wait 6");
        Assert.Equal(credit, GameData.MyCredit);
        Assert.Equal(credit.ToString(), Game.Text("Txt_MyCredit"));
        Assert.Equal(jackpotAfter, S8_Data.JP_Score);
        Assert.Equal(jackpotAfter, PlayerPrefs.GetInt("MyS8_JP_Score"));
        // In the third row, 79 becomes 10000, and that value is also saved back as a string.
        if (credit == 10000) Assert.Equal("10000", PlayerPrefs.GetString("MyS8_Credit"));
    }
}
