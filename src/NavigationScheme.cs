using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Ralbeto
{
    /// <summary>
    /// Holds one control layout for a gravity direction: the input and facing for left and right,
    /// plus the jump input and gravity direction.
    /// </summary>
    public class NavigationScheme
    {
        public float leftid;
        public float leftdirection;
        public SpriteEffects lefteffect;
        public float rightid;
        public float rightdirection;
        public SpriteEffects righteffect;
        public float jumpid;
        public float gravitydirection;
        /// <summary>
        /// Arguments follow the field order, so a swapped pair still compiles silently.
        /// </summary>
        public NavigationScheme(float li, float lid, SpriteEffects le, float ri, float rid, SpriteEffects re, float ji, float gid)
        {
            leftid = li;
            leftdirection = lid;
            lefteffect = le;
            rightid = ri;
            rightdirection = rid;
            righteffect = re;
            jumpid = ji;
            gravitydirection = gid;
        }
    }
}
