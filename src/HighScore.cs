/*
 * Shows a five-row table of best scores, max combos and times, with a Return button beneath it.
 * Update runs each frame; when Return is pressed it plays the select sound and writes Menu into
 * the caller's menu state through the ref parameter. Draw reads indices 0 to 4 of
 * Config.highscores.scores, combos and times, so each array needs at least five entries.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    class HighScore
    {
        Button Return;

        /// <summary>
        /// default constructor
        /// </summary>
        public HighScore()
        {
            Return = new Button(0, "Return", new Vector2(980, 560), 120, 40);
            // Return is the only control on this screen, so it is marked selected once here and
            // stays highlighted the whole time.
            Return.selected = true;
        }

        /// <summary>
        /// updating the return button
        /// </summary>
        public void Update(float deltaTime, ref MainMenu.MenuState state)
        {
            // Button
            Return.MoveSideways(deltaTime);
            if (Return.Pressed())
            {
                Config.sounds.PlaySFX(Assets.SE_menu_select);
                state = MainMenu.MenuState.Menu;
            }
        }

        /// <summary>
        /// Draw method
        /// </summary>
        public void Draw(SpriteBatch sb)
        {
            // header
            sb.DrawString(Assets.font_semi, "High Scores", new Vector2(900, 200), Color.White);
            sb.DrawString(Assets.font_normal, "- Score -   - Max Combo -   - Time - ", new Vector2(800,260), Color.White);

            // string and position for less verbosity
            string text;
            Vector2 position;

            // content
            for (int i = 0; i < 5; i++)
            {
                // ranking
                text = "#" + (i + 1);
                // Rows are 20 pixels apart starting at y 300, so rank #5 sits at y 380.
                position = new Vector2(700, 300 + (i * 20));
                sb.DrawString(Assets.font_normal, text, position, Color.White);
                
                // high score
                text = "" + Config.highscores.scores[i];
                // Each value is centred on its column's x by subtracting half its measured width;
                // a 40-pixel-wide number in the score column starts at x 830.
                position = new Vector2(850 - Assets.font_normal.MeasureString(text).X / 2, 300 + (i * 20));
                sb.DrawString(Assets.font_normal, text, position, Color.White);
               
                // maxcombo
                text = "" + Config.highscores.combos[i];
                position = new Vector2(1000 - Assets.font_normal.MeasureString(text).X / 2, 300 + (i * 20));
                sb.DrawString(Assets.font_normal, text, position, Color.White);

                // time
                text = "" + Config.highscores.times[i];
                position = new Vector2(1150 - Assets.font_normal.MeasureString(text).X / 2, 300 + (i * 20));
                sb.DrawString(Assets.font_normal, text, position, Color.White);
            }


            // button
            Return.Draw(sb);
        }


    } // end of highscore.cs
}
