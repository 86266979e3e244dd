/*
 * Runs MainMenu and Transition one frame at a time, with keys and mouse set through the Hold and
 * Mouse helpers between updates. The tests check cursor wrapping, the buttons each choice leads
 * to, the options being saved and read back, and the fade moving from uncovered to Done.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Ralbeto;
using Xunit;

public class MenuTests : TestBase
{
    /// <summary>
    /// One frame at 60 frames per second.
    /// </summary>
    const float frame = 1f / 60;

    // Presses key for one frame of the menu, then lets it go for another.
    static void Press(MainMenu menu, Keys key)
    {
        Hold(key);
        menu.Update(frame);
        Hold();
        menu.Update(frame);
    }

    [Fact]
    public void OptionsChangedInTheMenuAreSavedAndLoadedAtTheNextStart()
    {
        MainMenu menu = new MainMenu();
        // Two Downs move the cursor from Singleplayer (0) to Options (2).
        Press(menu, Keys.Down);
        Press(menu, Keys.Down);
        Press(menu, Keys.Enter);
        Assert.Equal(MainMenu.MenuState.Options, menu.state);

        // A mouse click on Player Count steps it from 2 to 3.
        Mouse(850, 290, false);
        // The button starts up on the first frame so the next frame sees it go down, because
        // MouseClicked needs released then pressed.
        menu.Update(frame);
        Mouse(850, 290, true);
        menu.Update(frame);
        Hold();
        menu.Update(frame);
        Press(menu, Keys.Down);
        Press(menu, Keys.Right);
        Press(menu, Keys.Right);
        Press(menu, Keys.Down);
        Press(menu, Keys.Down);
        Press(menu, Keys.Down);
        // Enter on the options' last line sets its exit flag, so MainMenu calls ApplyChanges and
        // goes back to Menu.
        Press(menu, Keys.Enter);

        Assert.Equal(MainMenu.MenuState.Menu, menu.state);
        Assert.Equal(3, Config.playercount);
        Assert.Equal(80, Config.scorelimit);
        Assert.True(File.Exists("settings.xml"));

        // Overwriting the values in memory first shows that LoadSettings takes them from
        // settings.xml.
        Config.playercount = 2;
        Config.scorelimit = 40;
        Config.muted = false;
        Config.LoadSettings();
        Assert.Equal(3, Config.playercount);
        Assert.Equal(80, Config.scorelimit);
        Assert.True(Config.muted);
    }

    [Fact]
    public void MouseOpensTheHighScoreTableAndEnterLeavesIt()
    {
        Config.highscores.scores[0] = 1200;
        MainMenu menu = new MainMenu();
        // High Scores is button 3, at y 280 + 3 * 50 = 430 to 470 and x 900 to 1100, so (950, 450)
        // lies on it.
        Mouse(950, 450, false);
        menu.Update(frame);
        Mouse(950, 450, true);
        menu.Update(frame);
        Assert.Equal(MainMenu.MenuState.HighScore, menu.state);

        Hold();
        menu.Update(frame);
        Assert.Equal(MainMenu.MenuState.HighScore, menu.state);
        Press(menu, Keys.Enter);
        Assert.Equal(MainMenu.MenuState.Menu, menu.state);
    }

    [Fact]
    public void UpFromTheFirstButtonWrapsToExit()
    {
        MainMenu menu = new MainMenu();
        // Index 0 minus one wraps to count - 1 = 4, the Exit button, whose press sets Config.Exit.
        Press(menu, Keys.Up);
        Press(menu, Keys.Enter);
        Assert.True(Config.Exit);
    }

    [Fact]
    public void DownAndEnterStartsMultiplayer()
    {
        MainMenu menu = new MainMenu();
        // One Down moves to index 1, the Multiplayer button.
        Press(menu, Keys.Down);
        Press(menu, Keys.Enter);
        Assert.Equal(MainMenu.MenuState.Multiplayer, menu.state);
    }

    [Fact]
    public void TransitionUncoversTheScreenAndCoversItAgainWhenAsked()
    {
        Transition transition = new Transition(0.5f);
        // 120 frames make two seconds, well beyond the 0.5 given; setting FadeIn, as Game1 does,
        // then runs the fade on to Done.
        for (int i = 0; i < 120; i++)
            transition.Update(frame);
        Assert.Equal(Transition.TransitionState.None, transition.state);

        transition.state = Transition.TransitionState.FadeIn;
        for (int i = 0; i < 120; i++)
            transition.Update(frame);
        Assert.Equal(Transition.TransitionState.Done, transition.state);
    }
}
