using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // A ZONE is not specifically it's own gravity zone or it's own background object, it's both of those things combined for simplicity purposes.
    class Zone
    {
        // Size of zone
        public Rectangle area;

        // Size and origin of sprite frame used to make it spin
        public Rectangle frame;

        // Center of the zone
        public Vector2 center;

        // The direction in angle that it should pull objects in.
        public float gravity;

        // The navigation scheme that goes along with the gravity this particular zone should have.
        public NavigationScheme navigation;

        // The color that should be shown alongside what would otherwise just be an empty space.
        public Color color;

        // Rotation of the sprite in degrees.
        public float rotation;

        // Initializes a new zone covering the given area with the gravity setup of the given index.
        public Zone(Rectangle _area, int index)
        {
            area = _area;
            // Integer division, so an odd width or height rounds the center down by half a pixel.
            center = new Vector2(area.X + (area.Width / 2), area.Y + (area.Height / 2));
            // 350 wide frames stepped along the arrows sheet make up the scrolling animation.
            frame = new Rectangle(0, 0, 350, 350);
            // The index must be 0 to 3, since it is used against navigations and gravitycolors.
            SwitchGravity(index);
        }

        // Takes navigation scheme, gravity direction and color from the same index.
        public void SwitchGravity(int index)
        {
            navigation = Config.navigations[index];
            gravity = navigation.gravitydirection;
            color = Config.gravitycolors[index];
            // The sprite is turned by the gravity angle, so the arrow points the way the zone
            // pulls.
            rotation = gravity;
        }

        // Draws the arrow sprite in it's appropriate gravity direction
        public void Draw(SpriteBatch sb)
        {
            // The frame advances 2 pixels each draw, not per second, so scroll speed follows frame
            // rate. It wraps after 175 draws.
            frame.X += 2;
            if (frame.X >= frame.Width)
                frame.X = 0;
            // The origin is the frame center, so rotation happens around the zone center. Alpha
            // 0.3 keeps the arrows faint behind play.
            sb.Draw(Assets.arrows, center, frame, color * 0.3f, Config.Radians(rotation), new Vector2(frame.Width/2, frame.Height/2), 1f, SpriteEffects.None, 0);   
        }
    } 
}
