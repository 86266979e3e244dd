using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbeto
{
    // The title screen with its buttons, and the options and high score screens it opens.
    class MainMenu
    {
        // Which screen the menu shows, or which kind of play was chosen.
        public enum MenuState { Menu, Options, HighScore, Singleplayer, Multiplayer }

        // The current screen; the game starts play when it turns to Singleplayer or Multiplayer.
        public MenuState state;

        // Index of the button the cursor is on.
        private int index;

        // Singleplayer, Multiplayer, Options, High Scores and Exit, in cursor order.
        private List<Button> buttons = new List<Button>();

        // The options screen, made anew each time it opens.
        private Options options;

        // The high score table.
        private HighScore highscore = new HighScore();

        // Lays the buttons out under each other.
        public MainMenu()
        {
            state = MenuState.Menu;
            index = 0;
            string[] names = new string[] { "Singleplayer", "Multiplayer", "Options", "High Scores", "Exit" };
            for (int i = 0; i < names.Length; i++)
                buttons.Add(new Button(i, names[i], new Vector2(900, 280 + i * 50), 200, 40));
        }

        // Updates whichever screen is showing.
        public void Update(float deltaTime)
        {
            if (state == MenuState.Options)
            {
                options.Update(deltaTime);
                if (options.exit)
                {
                    options.ApplyChanges();
                    state = MenuState.Menu;
                }
                return;
            }
            if (state == MenuState.HighScore)
            {
                highscore.Update(deltaTime, ref state);
                return;
            }
            if (state != MenuState.Menu)
                return;

            int oldindex = index;
            Config.input.KeyboardVerticalNavigation(ref index, buttons.Count);
            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].OnTop()) index = buttons[i].id;
            }
            if (index != oldindex) Config.sounds.PlaySFX(Assets.SE_menu_move);

            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].selected = buttons[i].id == index;
                if (buttons[i].selected) buttons[i].MoveSideways(deltaTime);
            }

            for (int i = 0; i < buttons.Count; i++)
            {
                if (!buttons[i].Pressed())
                    continue;
                Config.sounds.PlaySFX(Assets.SE_menu_select);
                switch (i)
                {
                    case 0:
                        state = MenuState.Singleplayer;
                        break;
                    case 1:
                        state = MenuState.Multiplayer;
                        break;
                    case 2:
                        options = new Options(false);
                        state = MenuState.Options;
                        break;
                    case 3:
                        state = MenuState.HighScore;
                        break;
                    case 4:
                        Config.Exit = true;
                        break;
                }
                break;
            }
        }

        // Draws the background and the current screen.
        public void Draw(SpriteBatch sb)
        {
            sb.Draw(Assets.bg_menu, new Rectangle(0, 0, (int)Config.screenSize.X, (int)Config.screenSize.Y), Color.White);
            if (state == MenuState.Options)
                options.Draw(sb);
            else if (state == MenuState.HighScore)
                highscore.Draw(sb);
            else
            {
                for (int i = 0; i < buttons.Count; i++)
                    buttons[i].Draw(sb);
            }
        }
    }
}
