using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // Deals with loading assets and such
    public static class Assets
    {
        // Fonts

        // Normal font
        public static SpriteFont font_normal;

        // Semi-heavy
        public static SpriteFont font_semi;

        // Big font
        public static SpriteFont font_big;


        // All images, called textures for convience

        // The bars that represent gravity direction/collection streaks
        public static Texture2D combobar;

        // Menu background for after the intro
        public static Texture2D bg_menu;

        // Test texture
        public static Texture2D test_tex;

        // Single pixel texture for drawing plain rectangles
        public static Texture2D pixel;

        // Normal blocks
        public static Texture2D tile;

        // Red bars to bring a more edgy feel to default appearances
        public static Texture2D border;

        // Gravity indicator arrows
        public static Texture2D arrows;

        // Player sprite
        public static Texture2D player;

        // Points the player collects in singleplayer and multiplayer 
        public static Texture2D collectible;

        // For unreleased buttons
        public static Texture2D comingsoon;

        // Health items
        public static Texture2D heart;

        // Speed items
        public static Texture2D speed;

        // Spinning deathtraps
        public static Texture2D hazard;

        // Projectile SPawner item
        public static Texture2D projectilepickup;

        // Projectiles
        public static Texture2D ice;

        // Ice Spawner item
        public static Texture2D icepickup;

        // Music

        // The menu music .mp3
        public static Song BGM_menu;

        // The game music
        public static Song BGM_game;


        // SFX

        // Sound for moving between main menu stuff
        public static SoundEffect SE_menu_move;

        // Sound for clicking stuff
        public static SoundEffect SE_menu_select;

        // Sound of collecting a collectible or getting health
        public static SoundEffect SE_pickup;

        // Sound for getting hit
        public static SoundEffect SE_hurt;

        // Sound for changing gravity
        public static SoundEffect SE_gravitychange;

        /// <summary>
        /// Names are content pipeline asset names, not file paths. A missing asset throws
        /// ContentLoadException and stops loading right there.
        /// </summary>
        public static void Load(ContentManager Content)
        {
            // Every field here must be loaded before any Draw or sound call, since the other
            // classes read these statics directly.
            font_normal = Content.Load<SpriteFont>("font_normal");
            font_semi = Content.Load<SpriteFont>("font_semi");
            font_big = Content.Load<SpriteFont>("font_big");

            bg_menu = Content.Load<Texture2D>("bgmenu");
            combobar = Content.Load<Texture2D>("combobar");
            test_tex = Content.Load<Texture2D>("test");
            pixel = Content.Load<Texture2D>("pix");

            // The asset is named "tiles" but is stored as tile. RoomData uses it at 50x50 for both
            // layout tiles and the tiles under spinners.
            tile = Content.Load<Texture2D>("tiles");
            border = Content.Load<Texture2D>("borders");
            arrows = Content.Load<Texture2D>("arrows");

            player = Content.Load<Texture2D>("player");
            collectible = Content.Load<Texture2D>("collectible");
            comingsoon = Content.Load<Texture2D>("ComingSoon");

            // Health items are drawn with the collectible texture in RoomData.AddRoomStuff, so
            // this one does not show up there.
            heart = Content.Load<Texture2D>("heart");
            speed = Content.Load<Texture2D>("speed");
            hazard = Content.Load<Texture2D>("hazard");
            projectilepickup = Content.Load<Texture2D>("projectilepickup");
            ice = Content.Load<Texture2D>("ice");
            icepickup = Content.Load<Texture2D>("icepickup");

            // Song is streamed by MediaPlayer, while SoundEffect is loaded fully into memory for
            // short clips.
            BGM_menu = Content.Load<Song>("BGM_menu");
            BGM_game = Content.Load<Song>("BGM_game");

            SE_menu_move = Content.Load<SoundEffect>("SE_menu_move");
            SE_menu_select = Content.Load<SoundEffect>("SE_menu_select");

            SE_pickup = Content.Load<SoundEffect>("SE_pickup");
            SE_hurt = Content.Load<SoundEffect>("SE_hurt");

            // RoomData plays this once, about 1.9 seconds before each gravity switch.
            SE_gravitychange = Content.Load<SoundEffect>("SE_gravitychange");
        }
    }
}
