using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // One adjustable line of the options menu: a name and a value picked from a fixed list of choices.
    class OptionsItem
    {
        // Position of the item in the options menu's cursor order.
        public int index;

        // The chosen entry of choices, read back by Options.ApplyChanges.
        public int value;

        // Where the name is drawn.
        private Vector2 position;

        // What the item adjusts.
        private string name;

        // Every value the item may take.
        private int[] choices;

        // Position of the chosen value in choices.
        private int cursor;

        // How many choices there are.
        private int count;

        // Whether the menu's cursor is on the item.
        private bool selected;

        // property is the setting's current value, cursor the position of that value in choices.
        public OptionsItem(int _index, Vector2 _position, string _name, int property, int[] _choices, int _cursor, int _count)
        {
            index = _index;
            position = _position;
            name = _name;
            choices = _choices;
            cursor = _cursor;
            count = _count;
            value = choices[cursor];
            selected = false;
        }

        // Whether the mouse is over the item's line.
        public bool OnTop()
        {
            return Config.input.MouseOver(new Rectangle((int)position.X, (int)position.Y, 260, 20));
        }

        // Left and Right, or a mouse click, step through the choices while the item is the selected one.
        public void Update(int current)
        {
            selected = current == index;
            if (!selected)
                return;

            if (Config.input.KeyClicked(Keys.Left))
                cursor--;
            if (Config.input.KeyClicked(Keys.Right) || (OnTop() && Config.input.MouseClicked()))
                cursor++;

            if (cursor < 0)
                cursor = count - 1;
            else if (cursor >= count)
                cursor = 0;
            value = choices[cursor];
        }

        // Draws the name and the chosen value, marked when selected.
        public void Draw(SpriteBatch sb)
        {
            Color color = Color.White;
            if (selected)
                color = Color.Gold;
            sb.DrawString(Assets.font_normal, name, position, color);
            sb.DrawString(Assets.font_normal, "< " + value + " >", position + new Vector2(180, 0), color);
        }
    }
}
