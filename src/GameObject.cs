using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // A robust object class which is not entirely specialized but for general purpose game object stuff
    class GameObject
    {
        // Where it is at.
        public Vector2 position;

        // What direction it's currently facing.
        public float direction;

        // Direction vector of the object.
        public Vector2 dir;

        // The gravity direction currently acting on the object.
        public float gravity;

        // Current rotation facing direction
        public float rotation;

        // What visuals are used to represent it.
        public Texture2D texture;

        // The area of the main game object for collision check purposes.
        public Rectangle hitbox;

        // A general-purpose second hitbox, used for things like checking whether the object touches the ground.
        public Rectangle feet;

        // (h)ealth (p)oints, quite self explanatory
        public int hp;

        // What animation should the object be displaying at the time.
        public Animation animation;

        // An empty constructor, subclasses set everything up themselves
        public GameObject()
        {

        }

        // Virtual function for unloading assets, overridden with whatever's needed
        public virtual void DeInitialize()
        {

        }

        // Virtual function for setting animations
        public virtual void SetAnimation(Rectangle frame, int totalFrames, float secperframe)
        {
            // Each call replaces the whole Animation, so its frame progress and alpha start over.
            animation = new Animation(frame, totalFrames, secperframe, Color.White);
        }

        // Virtual function for object lifetime stuff
        public virtual void Update(float deltaTime)
        {
            // animation must be set through SetAnimation before the first Update or Draw, or these
            // calls dereference null.
            animation.Update(deltaTime);
        }

        // Virtual function for drawing current sprite
        public virtual void Draw(SpriteBatch sb)
        {
            animation.Draw(sb, texture, position, rotation);
        }
    }
}
