/*
 * Checks two pieces of data logic directly, with no scene: how the nine-cell result pays its lines
 * of three, and how long values are saved and read back. Each reel value is fed in through the
 * random queue, and each case is checked against its win, the cells marked as part of a line, and
 * the big-win flag.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
    [Theory]
    [InlineData(new[] { 5, 6, 7, 0, 0, 0, 1, 2, 3 }, 20, "000111000", false)]    // middle row of type 0
    [InlineData(new[] { 1, 2, 8, 3, 4, 8, 5, 6, 8 }, 500, "001001001", true)]    // right column of type 8
    [InlineData(new[] { 1, 2, 7, 3, 7, 4, 7, 5, 6 }, 200, "001010100", true)]    // diagonal: 20 times the bet is big
    [InlineData(new[] { 3, 3, 3, 3, 1, 2, 3, 4, 5 }, 100, "111100100", false)]   // a row and a column
    [InlineData(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, 0, "000000000", false)]     // no line
    public void RollFinPaysEachLineOfThree(int[] reels, long win, string boxed, bool big)
    {
        // All cells start at 1, so the no-line row, which expects all zeros, shows that cells
        // outside a line get cleared rather than left as they were.
        S8_Data.Roll_Win = new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        S8_Data.TotalBet = 10;
        // The nine queued values come back unchanged as Roll_Fin, so the grid takes them in draw
        // order.
        Game.Queue(reels);
        S8_Data.Get_Roll_Fin();
        Assert.Equal(reels, S8_Data.Roll_Fin);
        Assert.Equal(win, S8_Data.WinScore);
        // Concatenating the int array gives one digit per cell; for example, "001001001" marks
        // cells 2, 5 and 8.
        Assert.Equal(boxed, string.Concat(S8_Data.Roll_Win));
        Assert.Equal(big, S8_Data.IsBigWin);
    }

    [Fact]
    public void LongsKeepTheirKeyAndAnIntReadsAsZero()
    {
        Game.Reset();
        // 5,000,000,000 is past int's range, so this round trip proves the long form keeps its
        // full value.
        MyTools.SetLong("MyS8_Credit", 5000000000L);
        Assert.Equal(5000000000L, MyTools.GetLong("MyS8_Credit"));
        // An int written later under the same key makes GetLong read 0, just as it does for a key
        // never written.
        PlayerPrefs.SetInt("MyS8_Credit", 700);
        Assert.Equal(0L, MyTools.GetLong("MyS8_Credit"));
        Assert.Equal(0L, MyTools.GetLong("missing"));
    }
}
