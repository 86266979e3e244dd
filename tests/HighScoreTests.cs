/*
 * Checks HighScoreHandler.CheckScore on a full five-entry table: a better score goes in at its
 * rank with its combo and time, while a score that ties the last entry or falls below it is turned
 * away and nothing is written.
 */
using System.IO;
using Ralbeto;
using Xunit;

public class HighScoreTests : TestBase
{
    [Fact]
    public void BetterScoreIsInsertedInOrderAndTiesAndWorseOnesChangeNothing()
    {
        HighScoreHandler table = new HighScoreHandler();
        table.scores = new[] { 50, 40, 30, 20, 10 };
        table.combos = new[] { 5, 4, 3, 2, 1 };

        // 35 lands between 40 and 30 at index 2, so 30 and 20 move down one place and 10 drops off
        // the end.
        Assert.True(table.CheckScore(35, 9, 12.5f));
        Assert.Equal(new[] { 50, 40, 35, 30, 20 }, table.scores);
        Assert.Equal(new[] { 5, 4, 9, 3, 2 }, table.combos);
        Assert.Equal(12.5f, table.times[2]);

        // With the file deleted first, its absence afterwards shows that rejected scores are never
        // saved.
        File.Delete("highscore.xml");
        Assert.False(table.CheckScore(20, 1, 1));
        Assert.False(table.CheckScore(5, 1, 1));
        Assert.Equal(new[] { 50, 40, 35, 30, 20 }, table.scores);
        Assert.False(File.Exists("highscore.xml"));
    }
}
