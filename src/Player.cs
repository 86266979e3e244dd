using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    /// <summary>
    /// One local player, controlled by a fixed key set chosen by id; movement axes and gravity come
    /// from the zone the player stands in.
    /// </summary>
    class Player : GameObject
    {
        private List<Keys> controls = new List<Keys>();	// navigation key assignment
        private NavigationScheme navigation = new NavigationScheme(0.0f, 0.0f, SpriteEffects.None, 0.0f, 0.0f, SpriteEffects.None, 0.0f, 0.0f);
        private float fallingspeed;
        public float speedboost;	    // permanent speed boost from using powerups
        private bool jump;			    // mid-air calculations disables jumping until the character has touched the ground
        private bool djump;		        // double jumps
        private Vector2 startposition;  // used when restarting "rounds"

        public int id;					// mainly used for adding controls to the players and other multiplayer stuff
        public int score;				// points
        public int combo;				// combo of stompning characters
        public int maxcombo;			// goes high score
        public float comboTimer;	    // how long the combo resists before reseting back to 0 (stored in combo)

        public float respawnTimer;	    // respawn timer, in singleplayer this unreachable
        public float speedduration;	    // how long the speed boost lasts
        public float freezeduration;	// how long the character is frozen
        public bool freeze;		        // freezes the character in the place
        public bool spawnprojectiles;   // projectile stuff

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="_id"> player's id used for multiplayer to assign controls wiht sprites</param>
        /// <param name="_texture"> character's spritesheet</param>
        /// <param name="spawnposition"> position</param>
        /// <param name="frame"> spritesheet's first frame</param>
        public Player(int _id, Texture2D _texture, Vector2 spawnposition, Rectangle frame)
        {
            id = _id;
            texture = _texture;
            position = spawnposition;
            startposition = position;
            hp = 5;
            direction = 0;
            rotation = 0;
            fallingspeed = 0f;
            
            hitbox = new Rectangle((int)position.X, (int)position.Y, frame.Width, frame.Height);
            // The feet box is 80% of the frame, and UpdateHitbox moves it toward the gravity side
            // to detect ground contact.
            feet = new Rectangle(0, 0, (int)(frame.Width * 0.8f), (int)(frame.Height * 0.8f));
            jump = false;

            combo = 0;
            maxcombo = 0;
            comboTimer = 0;

            respawnTimer = 5;
            speedboost = 1;
            speedduration = 0;
            freezeduration = 0;
            freeze = false;

            spawnprojectiles = false;

            SetAnimation(frame, 2, 0.3f);

            Color[] colors = new Color[]{ Color.Cyan, Color.Pink, Color.Orange, Color.ForestGreen };
            // id must be from 0 to 3; it indexes this color table, the key table and the HUD
            // layouts.
            animation.SetColor(colors[id]);

            controls.Clear();
            Keys[,] keys = new Keys[4, 4]
            {
                {Keys.Left,Keys.Up,Keys.Right,Keys.Down},
                {Keys.A,Keys.W,Keys.D,Keys.S},
                {Keys.J,Keys.I,Keys.L,Keys.K},
                {Keys.NumPad4,Keys.NumPad8,Keys.NumPad6,Keys.NumPad5}
            };
            // Controls are stored in table order, and NavigationScheme ids pick which of these
            // four keys means left, right or jump in the current zone.
            for (int i = 0; i < 4; i++) controls.Add(keys[id, i]);
        }

        /// <summary>
        /// Reset method, returns the character back to its default values
        /// </summary>
        public void Reset()
        {
            position = startposition;
            speedboost = 1;

            fallingspeed = 0;
            respawnTimer = 5;
            hp = 5;

            direction = 0;
            rotation = 0;
            jump = false;
        }


        public override void DeInitialize()
        {
            
        }

        /// <summary>
        /// Update method
        /// </summary>
        public override void Update(float deltaTime)
        {

            // player keyboard controls
            if (hp > 0)
            {
                // -1 stands for no horizontal input this frame.
                direction = -1;   // unitialized state for direction checks
                dir = Vector2.Zero; // resetting the direction vector

                // standard controls and physics, player cannot control the character from respawning time to freezing time
                if (freezeduration <= 0)
                {
                    for (int i = 0; i < controls.Count; i++)
                    {
                        // left and right movements mark the direction turn by rotating the sprit using sprite effects and adding rotation value
                        if (Config.input.KeyPress(controls[i]) && navigation.leftid == i)
                        {
                            // animation change based on horizontal direction of the character
                            direction = navigation.leftdirection;
                            animation.effect = navigation.lefteffect;

                            dir += Config.DegreeToVector2(direction) * (Config.speed * speedboost);
                        }
                        if (Config.input.KeyPress(controls[i]) && navigation.rightid == i)
                        {
                            direction = navigation.rightdirection;
                            animation.effect = navigation.righteffect;
                            dir += Config.DegreeToVector2(direction) * (Config.speed * speedboost);
                        }


                        // Jump up is just flipping the character upsidedown, jump can be done twice while the character is mid air
                        // if the character lands, it can once again jump twice (check CheckTileCollisions)
                        if (Config.input.KeyClicked(controls[i]) && navigation.jumpid == i)
                        {
                            // jump marks the first jump and djump the second; both stay spent
                            // until ResetJump runs on landing.
                            if (!jump || !djump)
                            {
                                // Negative falling speed pushes against the current gravity
                                // direction, and a speed boost also raises the jump.
                                fallingspeed = -Config.jumpheight * speedboost;
                                if (!jump) jump = true;
                                else if (jump && !djump) djump = true;
                            }
                        }
                    }
                }
                // frozen player cannot move
                else
                {
                    freezeduration -= deltaTime;
                }

                // falling also changes based on which direction sprite is facing current gravity face
                fallingspeed += Config.gravity;
                // The cap applies only in the falling direction; upward jump speed is not limited.
                if (fallingspeed > Config.gravityCap) fallingspeed = Config.gravityCap;
                dir += Config.DegreeToVector2(gravity) * fallingspeed;


                // movements are applied here
                position += dir * deltaTime;
                UpdateHitbox();



                // updating other properties that are necessary for the character to be physical
                


                // speed boost timer, when ending power up duration, the speed boost is reduced back to 1
                if (speedduration > 0) 
                {
                    speedduration -= deltaTime;
                    if (speedduration <= 0) speedboost = 1;
                }
                 

                // combo timer, when the timer runs out, combo will reset to 0
                if (comboTimer > 0)
                {
                    comboTimer -= deltaTime;
                    if (comboTimer <= 0)
                    {
                        if (combo > maxcombo) maxcombo = combo;
                        combo = 0;
                    }
                }


                // Keep this inside the alive branch so dead players do not animate while they wait
                // to respawn.
                base.Update(deltaTime);
            }
            else
            {
                // respawn timer, player is warped to non existing position
                // once the timer runs down, player gets respawned on the designated area
                position = new Vector2(-500, -500);
                UpdateHitbox();
                respawnTimer -= deltaTime;
                // Reset restores hp to 5, so the alive branch takes over again on the next frame.
                if (respawnTimer <= 0) Reset();
            }
        }


        /// <summary>
        /// method that calculates how the character's controls should react, every character has a seperate navigation scheme based on the arena's zones
        /// </summary>
        /// <param name="zones"></param>
        public void PickNavigation(List<Zone> zones)
        {
            // remembering the last navigation scheme and finding the player is inside any zone at the same time
            NavigationScheme oldnavigation = navigation;
            for (int i = 0; i < zones.Count; i++)
            {
                // Only the player's origin point is tested; if zones overlap, the last matching
                // zone in the list wins.
                if (zones[i].area.Contains((int)position.X, (int)position.Y))
                {
                    // zone changes
                    rotation = zones[i].rotation + 90;
                    navigation = zones[i].navigation;
                    gravity = zones[i].gravity;
                }
            }
            // falling speed resets to 0 per scheme change
            if (oldnavigation != navigation) fallingspeed = 0;
        }


        /// <summary>
        /// collision between players and pickable items
        /// </summary>
        /// <param name="items"></param>
        public void CheckCollectibleCollision(ref List<Item> items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (this.hitbox.Intersects(items[i].hitbox))
                {
                    items[i].ApplyEffect(this);
                    // Removing the item shifts later items down, so i is decremented to avoid
                    // skipping the next one.
                    items.RemoveAt(i);
                    i--;
                    Config.sounds.PlaySFX(Assets.SE_pickup);
                }
            }
        }

        /// <summary>
        /// collision between players and hazards/projectiles
        /// </summary>
        /// <param name="hazards"></param>
        public void CheckHazardCollision(ref List<Hazard> hazards)
        {
            for (int i = 0; i < hazards.Count; i++)
            {
                // playerID check is for multiplayer, so the players can't fire projectiles at themselves
                if (this.hitbox.Intersects(hazards[i].hitbox) && id != hazards[i].id)
                {
                    hp -= 1;

                    // One hit costs one hp and removes the hazard, so it cannot hit again on later
                    // frames.
                    hazards.RemoveAt(i);
                    i--;
                    Config.sounds.PlaySFX(Assets.SE_hurt);
                }
            }
        }

        /// <summary>
        /// collision with tiles and players, if both hitbox and the feet hitbox touch the tile, jump resets
        /// </summary>
        public void CheckTileCollisions(float deltaTime, List<Tile> tiles)
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                if (tiles[i].hitbox.Intersects(hitbox) && tiles[i].passable == false)
                {

                    // we want to move gravitate instead of locking out and plop on the ground
                    // let's calculate intersected point
                    bool check = true;
                    Rectangle intersection = Rectangle.Intersect(hitbox, tiles[i].hitbox);
                    Vector2 middlepoint = new Vector2(
                        intersection.X + intersection.Width / 2,
                        intersection.Y + intersection.Height / 2);

                    Vector2 newdir = Vector2.Zero;
                    // horizontal collision
                    if ((Math.Abs(position.X - middlepoint.X) > Math.Abs(position.Y - middlepoint.Y)))
                    {
                        // right
                        if (position.X - middlepoint.X > 0)
                            newdir = new Vector2(1, 0);
                        //left
                        else
                            newdir = new Vector2(-1, 0);
                    }
                    // vertical collision
                    else
                    {
                        if (position.Y - middlepoint.Y > 0)
                            newdir = new Vector2(0, 1);
                        else
                            newdir = new Vector2(0, -1);
                    }

                    // The player steps by newdir*deltaTime until free; with a very small deltaTime
                    // this takes many iterations, and with zero it never ends.
                    while (check)
                    {
                        position += newdir * deltaTime;
                        UpdateHitbox();

                        if (!tiles[i].hitbox.Intersects(hitbox))
                        {
                            check = false;
                            // Jumps are restored only when the feet box still touches the tile
                            // after separation, so walls and ceilings do not refill jumps.
                            if (tiles[i].hitbox.Intersects(feet)) ResetJump();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method to update the hitbox of the character to a desired position
        /// the feet hitbox has a more complex update method, because it needs to be in synch with the new gravity face
        /// </summary>
        private void UpdateHitbox()
        {
            // alright, this is ugly, but actually need to know both widths at the same time
            int[] halfwidths = new int[] { hitbox.Width / 2, feet.Width / 2 };
            hitbox.X = (int)position.X - halfwidths[0];
            // Both axes use half the width, which assumes the hitbox is square.
            hitbox.Y = (int)position.Y - halfwidths[0];
            
            // Example for downward gravity (0,1) and a feet width of 20: half is 10 and a quarter
            // is 5, so feet.X = pos.X - 10 and feet.Y = pos.Y + 5 - 10 + 2.
            feet.X = (int)position.X + (int)(Config.DegreeToVector2(gravity).X * (halfwidths[1]/2)) - halfwidths[1];
            feet.Y = (int)position.Y + (int)(Config.DegreeToVector2(gravity).Y * (halfwidths[1] / 2)) - halfwidths[1] + 2;
        }

        /// <summary>
        /// resets jumpability of the character, checks tile collision method useses this method
        /// </summary>
        private void ResetJump()
        {
            fallingspeed = 0;
            jump = false;
            djump = false;
        }

        public override void Draw(SpriteBatch sb)
        {
            // character is frozen!
            base.Draw(sb);
            if (freezeduration > 0)
            {
                // The origin of 17,17 centers the ice texture on position.
                sb.Draw(Assets.ice, position, null, Color.White * 0.75f, 0, new Vector2(17, 17), 1, SpriteEffects.None, 1);
            }


            // multiplayer information, point, hp, scores, respawn timer.. etc
            if (!Config.singleplayer)
            {
                // multiplayer info

                // color
                Rectangle[] rectangles = new Rectangle[]
                {
                    new Rectangle(40,120,220,160), new Rectangle(1040,120,220,160),
                    new Rectangle(40,420,220,160), new Rectangle(1040,420,220,160)
                };
                sb.Draw(Assets.pixel, rectangles[id], animation.color * 0.25f);

                // which player info is this?
                Vector2[] positions = new Vector2[]
                {
                    new Vector2(50,130),new Vector2(1050,130),
                    new Vector2(50,430),new Vector2(1050,430)
                };
                sb.DrawString(Assets.font_semi, "Player "+(id+1), positions[id], animation.color);


                // hp info
                positions = new Vector2[]
                {
                    new Vector2(70,180),new Vector2(1070,180),
                    new Vector2(70,480),new Vector2(1070,480)
                };
                // Five hearts are always drawn, matching the hp of 5 set in the constructor and in
                // Reset; the sprite offset 0 is a full heart and 20 an empty one.
                for (int i = 0; i < 5; i++)
                {
                    if (hp > i) sb.Draw(Assets.heart, positions[id] + new Vector2(24*i, 0), new Rectangle(0, 0, 20, 15), Color.White);
                    else sb.Draw(Assets.heart, positions[id] + new Vector2(24 * i, 0), new Rectangle(20, 0, 20, 15), Color.White);
                }


                // scores
                positions = new Vector2[]
                {
                    new Vector2(70,220),new Vector2(1070,220),
                    new Vector2(70,520),new Vector2(1070,520)
                };
                sb.Draw(Assets.collectible, positions[id], Color.White);
                sb.DrawString(Assets.font_semi, score+" / "+Config.scorelimit, positions[id] + new Vector2(40, -6), animation.color);

                // respawn timer if dead
                if (hp <= 0)
                {
                    positions = new Vector2[]
                    {
                        new Vector2(40,310),new Vector2(1040,310),
                        new Vector2(40,610),new Vector2(1040,610)
                    };
                    sb.DrawString(Assets.font_semi, "Respawning In: ", positions[id], animation.color);
                    positions = new Vector2[]
                    {
                        new Vector2(130,340),new Vector2(1130,340),
                        new Vector2(130,640),new Vector2(1130,640)
                    };
                    sb.DrawString(Assets.font_semi, Math.Round(respawnTimer, 1) + "", positions[id], animation.color);
                }
            }
        }
    } // end of player.cs
}
