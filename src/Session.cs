using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // One singleplayer run or multiplayer match: the room, its players and the rules that end it.
    class Session
    {
        // The arena with its zones, tiles, items and hazards.
        public RoomData room;

        // Everyone playing, indexed by id.
        public List<Player> players = new List<Player>();

        // Seconds left in a singleplayer run, counted from the room's start.
        public float timeleft;

        // The id of the player who reached the score limit, -1 while the match goes on.
        public int winner;

        // Set once the run or match is over and the game should leave play.
        public bool finished;

        // The in-game options, open over the paused game while not null.
        private Options options;

        // Sets up the room and the players for singleplayer or multiplayer.
        public Session(bool singleplayer)
        {
            Config.singleplayer = singleplayer;
            room = new RoomData();
            timeleft = Config.singleplayertimer;
            winner = -1;
            finished = false;

            // The player sheet holds two 31x31 frames side by side; an odd size keeps the hitbox from snagging on tile seams.
            Rectangle frame = new Rectangle(0, 0, 31, 31);
            if (singleplayer)
                players.Add(new Player(0, Assets.player, Config.playcenter, frame));
            else
            {
                for (int i = 0; i < Config.playercount; i++)
                    players.Add(new Player(i, Assets.player, Config.arrowpositions[i], frame));
            }
        }

        // Runs one frame of play, or of the options or winner screen over it.
        public void Update(float deltaTime)
        {
            if (options != null)
            {
                options.Update(deltaTime);
                if (options.exit)
                {
                    options.ApplyChanges();
                    options = null;
                }
                return;
            }
            if (winner >= 0)
            {
                if (Config.input.KeyClicked(Keys.Enter))
                    finished = true;
                return;
            }
            if (Config.input.KeyClicked(Keys.Escape))
            {
                options = new Options(true);
                return;
            }

            room.Update(deltaTime, players);
            for (int i = 0; i < players.Count; i++)
            {
                Player player = players[i];
                player.PickNavigation(room.zones);
                player.Update(deltaTime);
                player.CheckTileCollisions(deltaTime, room.tiles);
                player.CheckTileCollisions(deltaTime, room.borders);
                player.CheckCollectibleCollision(ref room.items);
                player.CheckHazardCollision(ref room.hazards);

                if (player.spawnprojectiles)
                    room.SpawnProjectiles(player.id, player.position, player.animation.color, ref player.spawnprojectiles);
                if (player.freeze)
                {
                    for (int j = 0; j < players.Count; j++)
                    {
                        if (j != i) players[j].freezeduration = Config.freezetimer;
                    }
                    player.freeze = false;
                }
            }

            if (Config.singleplayer)
            {
                if (room.started)
                    timeleft -= deltaTime;
                // There is no respawn in singleplayer, so the run ends on death as well as on time.
                if (timeleft <= 0 || players[0].hp <= 0)
                {
                    Player player = players[0];
                    if (player.combo > player.maxcombo) player.maxcombo = player.combo;
                    float played = (float)Math.Round(Config.singleplayertimer - Math.Max(timeleft, 0), 1);
                    Config.highscores.CheckScore(player.score, player.maxcombo, played);
                    finished = true;
                }
            }
            else
            {
                for (int i = 0; i < players.Count && winner < 0; i++)
                {
                    if (players[i].score >= Config.scorelimit) winner = players[i].id;
                }
            }
        }

        // Draws the room, the players and whatever screen lies over them.
        public void Draw(SpriteBatch sb)
        {
            room.Draw(sb);
            for (int i = 0; i < players.Count; i++)
                players[i].Draw(sb);

            if (Config.singleplayer)
            {
                Player player = players[0];
                sb.DrawString(Assets.font_semi, "Score: " + player.score, new Vector2(40, 130), Color.White);
                sb.DrawString(Assets.font_semi, "Combo: x" + player.combo, new Vector2(40, 190), Color.White);
                sb.Draw(Assets.combobar, new Rectangle(40, 230, (int)(Assets.combobar.Width * Math.Max(player.comboTimer, 0) / Config.combotimer), Assets.combobar.Height), player.animation.color);
                for (int i = 0; i < player.hp; i++)
                    sb.Draw(Assets.heart, new Vector2(40 + 24 * i, 290), new Rectangle(0, 0, 20, 15), Color.White);
                sb.DrawString(Assets.font_semi, "Time Left", new Vector2(1040, 130), Color.White);
                sb.DrawString(Assets.font_big, "" + Math.Ceiling(Math.Max(timeleft, 0)), new Vector2(1040, 170), Color.White);
            }

            if (winner >= 0)
            {
                string text = "Player " + (winner + 1) + " wins!";
                sb.Draw(Assets.pixel, new Rectangle(0, 250, (int)Config.screenSize.X, 200), Color.Black * 0.75f);
                sb.DrawString(Assets.font_big, text, new Vector2(Config.screenSize.X / 2 - Assets.font_big.MeasureString(text).X / 2, 280), players[winner].animation.color);
                sb.DrawString(Assets.font_semi, "Press Enter", new Vector2(Config.screenSize.X / 2 - Assets.font_semi.MeasureString("Press Enter").X / 2, 380), Color.White);
            }

            if (options != null)
            {
                sb.Draw(Assets.pixel, new Rectangle(0, 0, (int)Config.screenSize.X, (int)Config.screenSize.Y), Color.Black * 0.75f);
                options.Draw(sb);
            }
        }
    }
}
