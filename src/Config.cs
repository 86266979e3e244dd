using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbeto
{
    // Holds all the values of the game that are meant to be tweaked as well as values that are either too complex or useless to show up explicitly in the code.
    public static class Config
    {
        // Whether the current session is a singleplayer one.
        public static bool singleplayer;

        // Shared handle to the graphics device manager.
        public static GraphicsDeviceManager graphics;

        // Shared input handler.
        public static Input input;

        // Shared sound handler.
        public static SoundHandler sounds;

        // Shared highscore handler.
        public static HighScoreHandler highscores;

        // For the game loop delta time and quit detection.
        public static bool Exit = false;

        // A singular random number spawner object we can use anywhere
        public static Random random = new Random();

        // The constant resolution of the game I'll be going with.
        public static Vector2 screenSize = new Vector2(1280, 720);

        // Internal resolution of the fade trapezoids.
        public static Vector2 fadesquares = new Vector2(64, 36);

        // Boolean to state whether we're in fullscreen.
        public static bool fullscreen = false;

        // Music and SFX on/off.
        public static bool muted = false;

        // How many players will play at the same time.
        public static int playercount = 2;

        // Score for which the game should be automatically won.
        public static int scorelimit = 40;

        // Force in which entities are pulled in gravity's direction.
        public static float gravity = 20f;

        // Max falling velocity
        public static float gravityCap = 600f;

        // How speedily players may move around.
        public static float speed = 250f;

        // How high a player may jump from the ground.
        public static float jumpheight = 500f;

        // How long (in seconds) gravity stays in one direction for.
        public static int gravityswitchtimer = 5;

        // How long (in seconds) the tile layout stays the same for.
        public static int layoutswitchtimer = 12;

        // How much time the player has to collect 40 items in a singleplayer session.
        public static float singleplayertimer = 60f;

        // How much time the player has to collect an item before their collection streak does down.
        public static float combotimer = 4.1f;

        // How long (in seconds) a freeze pickup keeps the other players frozen.
        public static float freezetimer = 3f;

        // How wide the red walls bordering the playing field are.
        public static int borderwidth = 10;

        // Height of the black HUD areas on which the highscores, arrows and such are displayed on.
        public static int hudheight = 10;

        // Width of the two black HUD areas on the sides of the playing field.
        public static int hudwidth = 290;

        // Overall the size of the playing field.
        public static Rectangle playarea = new Rectangle(hudwidth, hudheight, (int)screenSize.X - (hudwidth * 2), (int)screenSize.Y - (hudheight * 2));

        // Simply the center of the playing field. Used in spawning, empty rooms, and such.
        public static Vector2 playcenter = new Vector2(playarea.X + (playarea.Width/2), playarea.Y + (playarea.Height/2));

        // The centers of the 4 quarters of the playing field.
        public static Vector2[] arrowpositions = new[] {
            new Vector2(playarea.X + (playarea.Width / 4), playarea.Y + (playarea.Height / 4)),
            new Vector2(playarea.X + (playarea.Width / 4) + (playarea.Width / 2), playarea.Y + (playarea.Height / 4)),
            new Vector2(playarea.X + (playarea.Width / 4) + (playarea.Width / 2), playarea.Y + (playarea.Height / 4) + (playarea.Height / 2)),
            new Vector2(playarea.X + (playarea.Width / 4), playarea.Y + (playarea.Height / 4) + (playarea.Height / 2))
        };

        // Colors which correspond to each of the 4 gravity indices.
        // Gets drowned out with the object colors added on top of them, must be dark enough for the contrast to be adequate.
        public static Color[] gravitycolors = new[] { Color.Red, Color.Brown, Color.Green, Color.Blue };

        // What angle objects get pulled in for each of the 4 gravity indices.
        public static float[] gravitydirections = new[] {0f, 90f, 180f, 270f};

        // A list (index-referencable) of the navigation schemes that go along with each gravity index.
        public static List<NavigationScheme> navigations = new List<NavigationScheme>();

        // Initializer function for constant variables that require calculations on boot
        public static void AddNavigations()
        {
            // Clearing first lets this run again without doubling the list, so indices 0 to 3
            // still line up with gravitycolors and the gravity room index arrays.
            navigations.Clear();
            // Entry order is the gravity index, so Zone.SwitchGravity(index) takes its scheme and
            // its color from the same position; reordering these rows would change both the
            // direction and the color of a zone.
            navigations.Add(new NavigationScheme(1, 90, SpriteEffects.FlipHorizontally, 3, 270, SpriteEffects.None, 2, 0));
            navigations.Add(new NavigationScheme(0, 0, SpriteEffects.None, 2, 180, SpriteEffects.FlipHorizontally, 3, 90));
            navigations.Add(new NavigationScheme(1, 90, SpriteEffects.None, 3, 270, SpriteEffects.FlipHorizontally, 0, 180));
            navigations.Add(new NavigationScheme(0, 0, SpriteEffects.FlipHorizontally, 2, 180, SpriteEffects.None, 1, 270));
        }

        #region UGLY & SIMPLE TEXT FILE BASED I/O
        // Loads NOT-specifically encrypted settings from a very uicky xml file
        public static void LoadSettings()
        {
            // When the file is missing, the field initializers stand as the settings.
            if (File.Exists("settings.xml"))
            {
                // Elements are read strictly in the order SaveSettings writes them: Settings, then
                // Playercount, ScoreLimit, FullScreen, Muted. Any other order or a missing element
                // makes the reader throw.
                using XmlTextReader file = new XmlTextReader("settings.xml");
                // Prohibiting DTDs and clearing the resolver keeps the reader from loading
                // external entities or definitions named inside the file.
                file.DtdProcessing = DtdProcessing.Prohibit;
                file.XmlResolver = null;
                // Steps past the XML declaration written by WriteStartDocument so that
                // ReadStartElement lands on Settings.
                file.Read();

                file.ReadStartElement("Settings");
                
                file.ReadStartElement("Playercount");
                // A value that is not an integer throws here; the using declaration still closes the reader.
                playercount = file.ReadContentAsInt();
                file.ReadEndElement();

                file.ReadStartElement("ScoreLimit");
                scorelimit = file.ReadContentAsInt();
                file.ReadEndElement();

                file.ReadStartElement("FullScreen");
                Config.fullscreen = file.ReadContentAsBoolean();
                file.ReadEndElement();

                file.ReadStartElement("Muted");
                Config.muted = file.ReadContentAsBoolean();
                file.ReadEndElement();

                file.ReadEndElement();
                file.Close();
            }
        }

        // Writes NOT-specifically encrypted settings from a very uicky xml file
        public static void SaveSettings()
        {
            // A read-only file would make the writer constructor throw, so the flag is cleared
            // before the file is opened.
            if (File.Exists("settings.xml"))
            {
                FileInfo file = new FileInfo("settings.xml");
                file.IsReadOnly = false;
            }

            // Passing a null encoding makes the writer use UTF-8. The constructor truncates or
            // creates the file.
            using XmlTextWriter writer = new XmlTextWriter("settings.xml", null);
            // Runs while the writer holds the file open, and resets every attribute it has, not
            // just read-only.
            File.SetAttributes("settings.xml", FileAttributes.Normal);

            // The element order written here is the order LoadSettings expects to read.
            writer.WriteStartDocument();
            writer.WriteStartElement("Settings");
            
            writer.WriteStartElement("Playercount");
            writer.WriteValue(playercount);
            writer.WriteEndElement();

            writer.WriteStartElement("ScoreLimit");
            writer.WriteValue(scorelimit);
            writer.WriteEndElement();

            writer.WriteStartElement("FullScreen");
            writer.WriteValue(fullscreen);
            writer.WriteEndElement();

            writer.WriteStartElement("Muted");
            writer.WriteValue(muted);
            writer.WriteEndElement();
            
            writer.WriteEndElement();
            writer.WriteEndDocument();

            // Close flushes the buffered XML; without it the file can be left empty or cut short.
            writer.Close();
        }
        #endregion

        #region MATH FUNCTIONS
        // Used for converting degrees to radians in spritebatch drawing functions
        public static float Radians(float degree)
        {
            // 2 Pi / 360
            return degree * 0.017453292f;
        }

        // Used for stringifying radians back to a more human scale for debugging
        public static float Degrees(float radian)
        {
            // 360 / 2 Pi
            return radian * 57.295776f;
        }

        // Used for determining where in space we should turn towards given our directional angle
        public static Vector2 DegreeToVector2(float degree)
        {
            // The cos and sin terms are negated, so 0 degrees gives (-1, 0) and 90 degrees gives
            // (0, -1). This is the opposite of the usual unit vector for that angle.
            float radian = Radians(degree);
            // The vector is already unit length, so the normalize only evens out float error.
            return Vector2.Normalize(new Vector2(-(float)Math.Cos(radian), -(float)Math.Sin(radian)));
        }

        // Converts a direction vector into an angle in degrees
        public static float Vector2ToDegree(Vector2 vector)
        {
            // Atan2 is not negated, so this is not the inverse of DegreeToVector2: (-1, 0) from 0
            // degrees comes back as 180 degrees. The result lies in -180 to 180.
            return Degrees((float)Math.Atan2(vector.Y, vector.X));
        }

        // Generates a completely random number within a specified range which at minimum doesn't equal a specified number
        public static int GenerateRandomNumber(int range, int blocked)
        {
            // Starting at the blocked value makes the loop run at least once.
            int random_number = blocked;
            while (random_number == blocked) // Basically gives it another chance until it doesn't conflict with our exemption
            {
                // Next(range) returns 0 to range-1. If range is 1 and blocked is 0, or if range is
                // 0, the loop never ends, so every list drawn from needs at least two entries.
                random_number = random.Next(range);
            }
            return random_number;
        }
        #endregion
    }
}
