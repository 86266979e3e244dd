/*
 * Bundles one control setup for movement: an id, a direction and a SpriteEffects value for each of
 * left and right, plus a jump id and a gravity direction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Ralbeto
{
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
        /// Copies all eight arguments into public fields unchanged; nothing is validated, and
        /// callers can overwrite the fields afterwards.
        /// </summary>
        public NavigationScheme(float _leftid, float _leftdirection, SpriteEffects _lefteffect, float _rightid, float _rightdirection, SpriteEffects _righteffect, float _jumpid, float _gravitydirection)
        {
            leftid = _leftid;
            leftdirection = _leftdirection;
            lefteffect = _lefteffect;
            rightid = _rightid;
            rightdirection = _rightdirection;
            righteffect = _righteffect;
            jumpid = _jumpid;
            gravitydirection = _gravitydirection;
        }
    }
}
