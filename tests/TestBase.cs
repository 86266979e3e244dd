using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Ralbeto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs in a fresh folder holding only layouts.txt, with the shared statics set as the game sets them.
public abstract class TestBase
{
    protected TestBase()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ralbeto-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "layouts.txt"), Path.Combine(folder, "layouts.txt"));
        Environment.CurrentDirectory = folder;

        // No sound effects are loaded here, and muting keeps the handler from playing them.
        Config.muted = true;
        Config.fullscreen = false;
        Config.playercount = 2;
        Config.scorelimit = 40;
        Config.Exit = false;
        Config.input = new Input();
        Config.sounds = new SoundHandler();
        Config.highscores = new HighScoreHandler();
        Config.AddNavigations();
        Config.random = new Random(1);
    }

    // One frame with these keys held and the mouse at rest.
    protected static void Hold(params Keys[] keys)
    {
        Config.input.Update(new KeyboardState(keys), new MouseState());
    }

    // One frame with the mouse at x, y and its left button down or up.
    protected static void Mouse(int x, int y, bool down)
    {
        ButtonState left = down ? ButtonState.Pressed : ButtonState.Released;
        Config.input.Update(new KeyboardState(), new MouseState(x, y, 0, left, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
    }
}
