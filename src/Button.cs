using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // A menu button that is chosen with the keyboard cursor or the mouse.
    class Button
    {
        // Position of the button in its menu's cursor order.
        public int id;

        // Whether the menu's cursor is on the button.
        public bool selected;

        // The label drawn on the button.
        private string text;

        // Screen area of the button, also used for mouse checks.
        private Rectangle area;

        // How far the selected button has slid to the right.
        private float offset;

        // Sets up an unselected button with its top left corner at position.
        public Button(int _id, string _text, Vector2 _position, int width, int height)
        {
            id = _id;
            text = _text;
            area = new Rectangle((int)_position.X, (int)_position.Y, width, height);
            selected = false;
            offset = 0;
        }

        // Whether the mouse is over the button.
        public bool OnTop()
        {
            return Config.input.MouseOver(area);
        }

        // Enter while selected, or a mouse click on the button.
        public bool Pressed()
        {
            return (selected && Config.input.KeyClicked(Keys.Enter)) || (OnTop() && Config.input.MouseClicked());
        }

        // Slides the selected button a few pixels to the right.
        public void MoveSideways(float deltaTime)
        {
            offset += deltaTime * 60;
            if (offset > 10)
                offset = 10;
        }

        // Draws the label, marked and slid aside when selected.
        public void Draw(SpriteBatch sb)
        {
            // The slide starts over whenever the button loses the cursor.
            if (!selected)
                offset = 0;

            Color color = Color.White;
            if (selected)
            {
                color = Color.Gold;
                sb.Draw(Assets.pixel, area, Color.White * 0.15f);
            }
            Vector2 size = Assets.font_normal.MeasureString(text);
            Vector2 position = new Vector2(area.X + offset + 10, area.Y + (area.Height - size.Y) / 2);
            sb.DrawString(Assets.font_normal, text, position, color);
        }
    }
}
