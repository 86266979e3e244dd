using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // Keeps this frame's and last frame's keyboard and mouse states, so presses can be told apart from holds.
    public class Input
    {
        // Keyboard state of the current frame.
        private KeyboardState keyboard;

        // Keyboard state of the previous frame.
        private KeyboardState oldkeyboard;

        // Mouse state of the current frame.
        private MouseState mouse;

        // Mouse state of the previous frame.
        private MouseState oldmouse;

        // Called once a frame by the game with the fresh device states.
        public void Update(KeyboardState _keyboard, MouseState _mouse)
        {
            oldkeyboard = keyboard;
            oldmouse = mouse;
            keyboard = _keyboard;
            mouse = _mouse;
        }

        // True for as long as the key is held.
        public bool KeyPress(Keys key)
        {
            return keyboard.IsKeyDown(key);
        }

        // True only on the frame the key goes down.
        public bool KeyClicked(Keys key)
        {
            return keyboard.IsKeyDown(key) && oldkeyboard.IsKeyUp(key);
        }

        // Moves index up or down by one on a click of Up or Down, wrapping within 0 to count-1.
        public void KeyboardVerticalNavigation(ref int index, int count)
        {
            if (KeyClicked(Keys.Up))
                index--;
            if (KeyClicked(Keys.Down))
                index++;

            if (index < 0)
                index = count - 1;
            else if (index >= count)
                index = 0;
        }

        // Whether the mouse pointer is inside the area.
        public bool MouseOver(Rectangle area)
        {
            return area.Contains(mouse.X, mouse.Y);
        }

        // True only on the frame the left mouse button goes down.
        public bool MouseClicked()
        {
            return mouse.LeftButton == ButtonState.Pressed && oldmouse.LeftButton == ButtonState.Released;
        }
    }
}
