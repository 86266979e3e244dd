using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbeto
{
    // Steps through the frames of a horizontal sprite sheet and draws the current one.
    class Animation
    {
        // The first frame of the sheet; the others lie frame.Width apart to its right.
        private Rectangle frame;

        // How many frames the sheet holds, 0 keeps the first frame.
        private int totalFrames;

        // How long each frame is shown for.
        private float secperframe;

        // Time spent on the current frame.
        private float timer;

        // Index of the frame being shown.
        private int currentframe;

        // Mirroring applied when drawing.
        public SpriteEffects effect;

        // Transparency multiplied into the tint.
        public float alpha;

        // Tint the sprite is drawn with.
        public Color color;

        // Starts on the first frame, fully opaque and unmirrored.
        public Animation(Rectangle _frame, int _totalFrames, float _secperframe, Color _color)
        {
            frame = _frame;
            totalFrames = _totalFrames;
            secperframe = _secperframe;
            color = _color;
            alpha = 1f;
            effect = SpriteEffects.None;
        }

        // Changes the tint.
        public void SetColor(Color _color)
        {
            color = _color;
        }

        // Moves on to the next frame every secperframe seconds.
        public void Update(float deltaTime)
        {
            if (totalFrames <= 0)
                return;

            timer += deltaTime;
            if (timer >= secperframe)
            {
                timer -= secperframe;
                currentframe = (currentframe + 1) % totalFrames;
            }
        }

        // Draws the current frame centred on position, rotation in degrees.
        public void Draw(SpriteBatch sb, Texture2D texture, Vector2 position, float rotation)
        {
            Rectangle source = new Rectangle(frame.X + currentframe * frame.Width, frame.Y, frame.Width, frame.Height);
            sb.Draw(texture, position, source, color * alpha, Config.Radians(rotation), new Vector2(frame.Width / 2f, frame.Height / 2f), 1f, effect, 0);
        }
    }
}
