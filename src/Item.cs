using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // A class for all usable items that get picked up and add increments in player stats
    class Item : GameObject
    {
        // A spinny speed value by which the rotation changes each update.
        private float rotationvelocity;

        // Whether the item is currently swinging back, flips once the rotation passes 45 degrees either way.
        private bool swingingback;

        // The type of item this Item class should embody, I thought an instance would be better than specific classes like Collectible, as we deal with multiple item types
        private Type type;

        // Item constructor deals with spinny animation and hitbox and type
        public Item(Texture2D _texture, Vector2 _pos, Type _type)
        {
            // The hitbox is fixed at 24x24 around the spawn position and is never moved
            // afterwards.
            type = _type;
            texture = _texture;
            position = _pos;
            rotation = 0;
            rotationvelocity = 0;
            swingingback = false;

            hitbox = new Rectangle(
                (int)(position.X - 12),
                (int)(position.Y - 12),
                24,
                24);

            SetAnimation(new Rectangle(0, 0, 25, 25), 0, 0);
        }

        /// <summary>
        /// Sways the item back and forth. Velocity builds by 5 per second toward one side and is
        /// capped at ±3 degrees per update. Direction flips once rotation passes ±45, so the swing
        /// overshoots that angle before it turns back.
        /// </summary>
        public void UpdateVisuals(float deltaTime)
        {
            // Between -45 and 45 the direction is left unchanged; that band holds the swing steady
            // in the middle.
            if (rotation > 45)
                swingingback = true;
            else if (rotation < -45)
                swingingback = false;

            if (!swingingback)
                rotationvelocity += deltaTime * 5;
            else
                rotationvelocity -= deltaTime * 5;

            if (rotationvelocity > 3)
                rotationvelocity = 3;
            else if (rotationvelocity < -3)
                rotationvelocity = -3;

            // The step is per update, not scaled by deltaTime, so the swing speed follows frame
            // rate.
            rotation += rotationvelocity;
        }
        
        // Whenever this effect gets applied we get to know what type of item the object was as well as which player picked it up.
        public void ApplyEffect(Player player)
        {
            // Projectile and freeze items only flag the player here; the actual projectiles and freezes are spawned elsewhere.
            switch(type)
            {
                case Type.Health:
                    player.hp++;
                    break;
                case Type.Collectible:
                    // If we're in multiplayer, points are increased by 1, else a combo gets incremented in the singleplayer session
                    if (Config.singleplayer)
                    {
                        // The combo rises before scoring, so the first pickup gives 100, the
                        // second 200, the third 300.
                        player.combo++;
                        // Each pickup resets the combo countdown to the full Config.combotimer.
                        player.comboTimer = Config.combotimer;
                        player.score += 100 * player.combo;
                    }
                    else
                        player.score++;
                    break;
                case Type.Speedboost:
                    // Sets the multiplier rather than adding to it, so a second boost only
                    // refreshes the 5 second duration.
                    player.speedboost = 1.5f;
                    player.speedduration = 5f;
                    break;
                case Type.ProjectileSpawn:
                    player.spawnprojectiles = true;
                    break;
                case Type.Freeze:
                    player.freeze = true;
                    break;
            }
        }

        public override void Draw(SpriteBatch sb)
        {
            base.Draw(sb);
        }
    }    
}
