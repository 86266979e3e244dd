using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // A very generalized struct for a layout room that the tile manager chooses from, this basically just holds what locations the various types of things should get spawned at.
    public struct LayoutInfo
    {
        // Initializes all the location lists
        public LayoutInfo(int unused)
        {
            // Structs can't have parameterless constructors in this C# version, so the unused
            // argument exists to force the lists to be allocated. default(LayoutInfo) would leave
            // them null.
            tilelocations = new List<Vector2>();
            pointlocations = new List<Vector2>();
            healthlocations = new List<Vector2>();
            speedlocations = new List<Vector2>();
            projectilelocations = new List<Vector2>();
            spinnerlocations = new List<Vector2>();
            freezelocations = new List<Vector2>();
        }
        
        // All what the below lists describe is what of the below items should spawn relative to the playarea.
        public List<Vector2> tilelocations, pointlocations, healthlocations, speedlocations, projectilelocations, spinnerlocations, freezelocations;
    }

    // Handles an individual room
    class RoomData
    {
        // Turning countdown till gravity switch
        public float gravitytimer;

        // Play rotating sound once
        private bool gravitysound;

        // Layout turning countdown
        public float layouttimer;

        // A timer from which we start after a 5 second countdown to when the game should start.
        public float starttimer;

        // A boolean that shows whether the session should being yet. Players can move around before then, so it's mostly for showing off all the room stuff like tiles and such before the timer ends.
        public bool started;
        
        // Delays turning till tiles are gone
        private bool triggerchange;
        
        // The selected gravity room random out of the gravity rooms list
        private int currentroom;

        // The selected tile layout random out of the tile layout list
        private int currentlayout;

        // A list of what should get drawn in the background
        public List<Zone> zones = new List<Zone>();

        // The list of tiles that do and also don't appear in-game, we're setting alphas in the drawing function to make them appear
        public List<Tile> tiles = new List<Tile>();

        // More rarely the red border walls
        public List<Tile> borders = new List<Tile>();

        // Items are all the collectibles that power users up
        public List<Item> items = new List<Item>();

        // Spinners and projectiles that endanger the players
        public List<Hazard> hazards = new List<Hazard>();

        // A list that initializes (in the constructor) what the gravity rooms should corrrespond to when it comes to color and what direction they should pull in.
        public List<int[]> gravityrooms = new List<int[]>();

        // Tile layouts are loaded from the layouts.txt file in the main folder
        public List<LayoutInfo> tilelayouts = new List<LayoutInfo>();

        // Spawns a new room data instance, consisting of gravity rooms, tile layouts, items, and lots of timers for all of that stuff.
        public RoomData()
        {
            // Must run before the zone loop below, which reads gravityrooms[currentroom].
            AddGravityRooms();

            gravitytimer = Config.gravityswitchtimer;
            gravitysound = false;

            layouttimer = Config.layoutswitchtimer;

            starttimer = 5.0f;
            started = false;

            currentroom = 0;
            currentlayout = 0;
            triggerchange = false;
                                 
            // What rectangles the 4 gravity rooms should correspond to.
            Rectangle[] rooms = new Rectangle[4] {
                new Rectangle(Config.playarea.X, Config.playarea.Y, Config.playarea.Width / 2, Config.playarea.Height / 2),
                new Rectangle(Config.playarea.X + Config.playarea.Width / 2, Config.playarea.Y, Config.playarea.Width / 2, Config.playarea.Height / 2),
                new Rectangle(Config.playarea.X + Config.playarea.Width / 2, Config.playarea.Y + Config.playarea.Height / 2, Config.playarea.Width / 2, Config.playarea.Height / 2),
                new Rectangle(Config.playarea.X, Config.playarea.Y + Config.playarea.Height / 2, Config.playarea.Width / 2, Config.playarea.Height / 2),
            };

            // rooms are in clockwise order: top left, top right, bottom right, bottom left. This
            // matches the column order in each gravityrooms entry and in Config.arrowpositions.
            for (int i = 0; i < 4; i++)
            {
                // Index off of the hardcoded list of room gravity configurations
                int[] gravity = gravityrooms[currentroom];
                // Add a zone based on the parameters from the index we pulled from the hardcoded list
                zones.Add(new Zone(rooms[i], gravity[i]));
            }
            
            // These tiles are hardcoded as the border zone is constant so we might as well save time here.
            borders.Add(new Tile(null, new Vector2(Config.playcenter.X, Config.playarea.Y + Config.borderwidth / 2), new Rectangle(0, 0, Config.playarea.Width - Config.borderwidth * 2, Config.borderwidth)));
            // The four borders are the top, left, bottom and right strips, each borderwidth thick
            // and set inside playarea. The horizontal ones are shortened by two border widths so
            // the corners are not covered twice.
            borders.Add(new Tile(null, new Vector2(Config.playarea.X + Config.borderwidth / 2, Config.playcenter.Y), new Rectangle(0, 0, Config.borderwidth, Config.playarea.Height)));
            borders.Add(new Tile(null, new Vector2(Config.playcenter.X, (Config.playarea.Y) + (Config.playarea.Height) - Config.borderwidth / 2), new Rectangle(0, 0, Config.playarea.Width - Config.borderwidth * 2, Config.borderwidth)));
            borders.Add(new Tile(null, new Vector2((Config.playarea.X) + (Config.playarea.Width) - Config.borderwidth / 2, Config.playcenter.Y), new Rectangle(0, 0, Config.borderwidth, Config.playarea.Height)));
            
            // Layouts have to be loaded before AddRoomStuff, which indexes
            // tilelayouts[currentlayout] and throws on an empty list.
            LoadLayouts();
            AddRoomStuff();
        }

        // Can't manually destruct a class as far as I know, so I started using a deinitializer function as prequel to what otherwise would have been a destructor.
        public void DeInitialize()
        {
            // items and hazards are not cleared here.
            zones.Clear();
            borders.Clear();
            tiles.Clear();
            gravityrooms.Clear();
        }

        // Gravity zone order, index is referenced to index list at switchgravity()
        public void AddGravityRooms()
        {
            gravityrooms.Clear();

            // Each entry holds one gravity index per zone, in the same clockwise zone order.
            // SwitchGravitys needs at least two entries, or GenerateRandomNumber never returns.
            gravityrooms.Add(new[] { 3, 3, 3, 3 });
            gravityrooms.Add(new[] { 0, 2, 2, 0 });
            gravityrooms.Add(new[] { 1, 3, 3, 1 });
            gravityrooms.Add(new[] { 3, 1, 1, 3 });
            gravityrooms.Add(new[] { 1, 1, 3, 3 });
            gravityrooms.Add(new[] { 0, 1, 2, 3 });
            gravityrooms.Add(new[] { 1, 2, 3, 0 });
        }

        // Goes through layouts.txt layer by layer, for each character in a line it checks what character it is, the same characters used in normal item spawn functions elsewhere.
        public void LoadLayouts()
        {
            // Read as a relative path, so it is looked up in the current working directory. A
            // missing file throws FileNotFoundException.
            using StreamReader reader = new StreamReader("layouts.txt");
            while (!reader.EndOfStream)
            {
                // At first we're just initializing some lists
                LayoutInfo data = new LayoutInfo(0);
                // Each layout is a block of exactly 16 lines. Row i lands at y = playarea.Y + (i -
                // 1) * 50, so row 0 is meant to be a '#' header line; anything placed on it would
                // go 50 pixels above the playfield.
                for (int i = 0; i < 16; i++)
                {
                    // If the file ends partway through a block, line is null and Contains throws.
                    string line = reader.ReadLine();

                    // We skip any layers that contain a hashtag as that is our comment indicator, nice place to put notes and seeds.
                    if (!line.Contains("#"))
                    {
                        // Every non comment line needs at least 15 characters, or indexing throws.
                        // Cell (j, i) at 50 pixels gives 15 columns across the 700 pixel playarea.
                        // Positions are passed on as tile and item centers.
                        for (int j = 0; j < 15; j++)
                        {
                            // We add a new item spawn location, points, etc. if we find a character on that position.
                            if (line[j] == 'X')
                                data.tilelocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == 'I')
                                data.pointlocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == 'H')
                                data.healthlocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == 'S')
                                data.speedlocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == 'P')
                                data.projectilelocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == '+')
                                data.spinnerlocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                            if (line[j] == 'F')
                                data.freezelocations.Add(new Vector2(Config.playarea.X + j * 50, Config.playarea.Y + (i - 1) * 50));
                        }
                    }
                }
                // Partial or empty blocks are still added, and AddRoomStuff reads tiles[0] later,
                // so each layout needs at least one 'X' or '+'.
                tilelayouts.Add(data);
            }
            reader.Close();
        }

        // Used to switch randomly at the specified timer interval gravity zone layout.
        public void SwitchGravitys()
        {
            gravitysound = false;

            // This never picks the current configuration again, so each switch shows a visible
            // change.
            currentroom = Config.GenerateRandomNumber(gravityrooms.Count, currentroom);
            int[] rooms = gravityrooms[currentroom];

            // For each zone, we get the specific gravity index data (like color and gravity direction) and assign that to the zone, effectively switching it around for the new round.
            for (int i = 0; i < 4; i++)
            {
                // Zones are reused rather than rebuilt, so their area and arrow animation carry
                // over.
                zones[i].SwitchGravity(rooms[i]);
            }
            gravitytimer = Config.gravityswitchtimer;
        }

        // Function to switch random tile palette
        public void SwitchLayouts()
        {
            // Cleared before the new tiles arrive, so Update fades them in instead of straight
            // back out.
            triggerchange = false;

            currentlayout = Config.GenerateRandomNumber(tilelayouts.Count, currentlayout);

            // Removes the spinner hazards (negative id) of the old layout before the new layout adds its own.
            for (int i = 0; i < hazards.Count; i++)
            {
                // Only spinners use negative ids. Player projectiles have ids of 0 or above and
                // carry over.
                if (hazards[i].id < 0)
                {
                    // i-- makes up for the shift from RemoveAt so the next element is not skipped.
                    hazards.RemoveAt(i);
                    i--;
                }
            }
            
            AddRoomStuff();

            layouttimer = Config.layoutswitchtimer;
        }

        // Adds layouts based on the created locations in the intialization function and the new layout palette chosen in the past function
        private void AddRoomStuff()
        {
            // New tiles start at alpha 0, which starts the fade in inside Update.
            tiles.Clear();
            for (int i = 0; i < tilelayouts[currentlayout].tilelocations.Count; i++)
                tiles.Add(new Tile(Assets.tile, tilelayouts[currentlayout].tilelocations[i], new Rectangle(0, 0, 50, 50)));

            items.Clear();
            // Only points and health are shown in singleplayer. Power ups are left out since only
            // players in multiplayer can target each other.
            if (!Config.singleplayer)
            {
                for (int i = 0; i < tilelayouts[currentlayout].freezelocations.Count; i++)
                    items.Add(new Item(Assets.icepickup, tilelayouts[currentlayout].freezelocations[i], Type.Freeze));

                for (int i = 0; i < tilelayouts[currentlayout].projectilelocations.Count; i++)
                    items.Add(new Item(Assets.projectilepickup, tilelayouts[currentlayout].projectilelocations[i], Type.ProjectileSpawn));

                for (int i = 0; i < tilelayouts[currentlayout].speedlocations.Count; i++)
                    items.Add(new Item(Assets.speed, tilelayouts[currentlayout].speedlocations[i], Type.Speedboost));
            }

            for (int i = 0; i < tilelayouts[currentlayout].pointlocations.Count; i++)
                items.Add(new Item(Assets.collectible, tilelayouts[currentlayout].pointlocations[i], Type.Collectible));

            for (int i = 0; i < tilelayouts[currentlayout].healthlocations.Count; i++)
                items.Add(new Item(Assets.collectible, tilelayouts[currentlayout].healthlocations[i], Type.Health));

            // Spinners also add a tile, so a layout with spinners but no 'X' still has a tiles[0].
            for (int i = 0; i < tilelayouts[currentlayout].spinnerlocations.Count; i++)
                SpawnSpinner(tilelayouts[currentlayout].spinnerlocations[i]);
        }
        
        // Updates the room
        public void Update(float deltaTime, List<Player> players)
        {
            // 5 second start countdown
            if (!started)
            {
                // Hazards, items and timers stay frozen during the countdown.
                starttimer -= deltaTime;
                if (starttimer <= 0f)
                    started = true;
            }
            // Otherwise we do the stuff the room is supposed to be doing
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].UpdateVisuals(deltaTime);
                }
                for(int i = 0; i < hazards.Count; i++)
                {
                    hazards[i].Update(deltaTime);
                    // Projectiles (id 0 or above) get fresh target positions every frame. Spinners
                    // are skipped.
                    if (hazards[i].id >= 0)
                    {
                        // Determine living players and their current position so we can calculate the spawning direction/velocity
                        List<Vector2> targetpos = new List<Vector2>();
                        for (int k = 0; k < players.Count; k++)
                            if (players[k].hp > 0)
                                targetpos.Add(players[k].position);

                        // If player count is 1 we need a backup user to home upon
                        if (targetpos.Count == 1)
                            targetpos.Add(Config.playcenter);

                        hazards[i].UpdateTargetPos(targetpos);
                    }

                    if (hazards[i].duration <= 0)
                    {
                        // Same RemoveAt and i-- step as in SwitchLayouts, to keep the index lined
                        // up.
                        hazards.RemoveAt(i);
                        i--;
                    }
                }

                gravitytimer -= deltaTime;
                // The 1.9 second lead plays the warning sound before the switch, and the flag
                // stops it repeating each frame until SwitchGravitys clears it.
                if (gravitytimer < 1.9f && !gravitysound)
                {
                    gravitysound = true;
                    Config.sounds.PlaySFX(Assets.SE_gravitychange);
                }
                if (gravitytimer <= 0)
                    SwitchGravitys();

                // Fades the tiles in until they are fully visible.
                if(tiles[0].animation.alpha < 1f && !triggerchange)
                {
                    for (int i = 0; i < tiles.Count; i++)
                        tiles[i].animation.alpha += deltaTime * 2;
                }

                layouttimer -= deltaTime;
                // If we run into edge cases where tile layout just never changes because we got every item on the site without noticing then we trigger a layout change.
                if (layouttimer <= 0 || items.Count == 0)
                    triggerchange = true;
                if(triggerchange)
                {
                    for (int i = 0; i < tiles.Count; i++)
                    {
                        // Tiles become passable while they fade out, so players are not stuck on
                        // disappearing blocks.
                        tiles[i].passable = true;
                        tiles[i].animation.alpha -= deltaTime * 2;
                    }
                    // Only tiles[0] is checked, since all tiles fade at the same rate starting
                    // from the same alpha.
                    if (tiles[0].animation.alpha <= 0)
                        SwitchLayouts();
                }
            }
        }

        // This is a special N-way always aimed projectilespawn based hazard, it adds more to the fun of the game in my opinion through increasing difficulty, more player movement and player to player interaction/competition.
        public void SpawnProjectiles(int id, Vector2 position, Color color, ref bool spawn)
        {
            // Adds 5 projectiles in a wave, each with a longer lifetime than the previous one.
            for (int i = 0; i < 5; i++)
            {
                // Lifetimes are 1, 1.5, 2, 2.5 and 3 seconds, so a wave thins out one projectile
                // every half second.
                hazards.Add(new Hazard(id, 1f + (0.5f * i), color, position, 0f, 300, 0f));
            }

            // Clears the caller's flag through ref, so one pickup spawns only one wave.
            spawn = false;
        }

        // Spawns a mean spinner over an ordinary tile.
        public void SpawnSpinner(Vector2 position)
        {
            // The spinner's base is a normal solid tile, which disappears when the layout changes.
            tiles.Add(new Tile(Assets.tile, position, new Rectangle(0, 0, 50, 50)));

            // We're basically just embedding the hazard spawn information in parallel lists perfectly synced with the spinner locations, we can concentrically spawn them on a relative radial scale around the parent object, so we specify offsets and such as well. Easiest way to spawn in a very granular area really.
            Vector2[] offsets = new Vector2[6] {
                new Vector2(0, 105),
                new Vector2(0, 70),
                new Vector2(0, 35),
                new Vector2(0, -35),
                new Vector2(0, -70),
                new Vector2(0, -105),
            };

            // The distance of each mini projectile from the spinner center.
            int[] dist = new int[6] { 105, 70, 35, 35, 70, 105 };

            // What velocity should the spinner pulse at when initialized? This is also stored as a list so we can sync it with relevant distance and angle.
            float[] velstatic = new float[6] { 1, 1, 1, 1, 1, 1 };

            // Direction offset in degreees respective to the pulsation vector between origin point and individual offset spinner position, so we can set up a nice pulsting effect.
            float[] direction = new float[6] { 0, 0, 0, 180, 180, 180 };

            // All spinner parts get id -1, which is how SwitchLayouts and the targeting in Update
            // tell them apart from projectiles.
            for (int i = 0; i < 6; i++)
                hazards.Add(new Hazard(-1, 0f, Color.Violet, position + offsets[i], velstatic[i], dist[i], direction[i]));
        }

        // Draws the zones, border, tiles, items and hazards, plus the start countdown.
        public void Draw(SpriteBatch sb)
        {
            // Draw order is the layering: zones at the back, then border, tiles, items, hazards,
            // with the countdown overlay on top.
            for (int i = 0; i < zones.Count; i++)
                zones[i].Draw(sb);

            sb.Draw(Assets.border, Config.playarea, Color.White);

            for (int i = 0; i < tiles.Count; i++)
                tiles[i].Draw(sb);

            for (int i = 0; i < items.Count; i++)
                items[i].Draw(sb);
            for (int i = 0; i < hazards.Count; i++)
                hazards[i].Draw(sb);

            if(!started)
            {
                // The heights assume the fixed 720 pixel screenSize; the text is centred across its width.
                sb.Draw(Assets.pixel, new Rectangle(0, 250, (int)Config.screenSize.X, 200), Color.Black * 0.5f);
                sb.DrawString(Assets.font_semi, "Game Starts In:", new Vector2(Config.screenSize.X / 2 - Assets.font_semi.MeasureString("Game Starts In:").X/2, 260), Color.White);
                sb.DrawString(Assets.font_big, "" + Math.Round(starttimer, 1), new Vector2(Config.screenSize.X / 2 - Assets.font_big.MeasureString("" + Math.Round(starttimer, 1)).X/2, 300), Color.White);
            }
        }
        
    }
}
