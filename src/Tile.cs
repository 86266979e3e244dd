using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // Class for basic platforms in gameplay
    class Tile : GameObject
    {
        // Whether players may pass through the tile.
        public bool passable;

        // All game tiles get initialized here
        public Tile(Texture2D _texture, Vector2 _position, Rectangle frame)
        {
            // A null texture is allowed, as the border tiles in RoomData pass one and are only
            // used as hitboxes.
            texture = _texture;
            position = _position;
            rotation = 0;
            direction = 0;

            passable = false;

            // position is the tile center: a 50x50 frame at (100,100) gives the hitbox
            // (75,75,50,50).
            hitbox = new Rectangle(
                (int)position.X - (frame.Width/2),
                (int)position.Y - (frame.Height/2),
                frame.Width,
                frame.Height);
            
            // Since it's just a block that serves no animated purpose we set animation frame count to 0 and FPS to 0, the only important variables here are the starting texture source rectangle frame and the alpha (We gradually increase it from 0 to 1 when the tiles are spawning in).
            SetAnimation(frame, 0, 0);
            // Tiles start invisible. RoomData.Update raises alpha by 2 per second, so the fade in
            // takes half a second.
            animation.alpha = 0;
        }

        // Draws the tile
        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
        }
    }
}
