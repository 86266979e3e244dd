using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    // The game itself: sets up the shared handlers and switches between the menus and play behind a fade.
    class Game1 : Game
    {
        // The batch every screen draws through.
        private SpriteBatch spriteBatch;

        // The fade that covers the screen while it changes.
        private Transition transition;

        // The main menu, kept while play runs.
        private MainMenu menu;

        // The running singleplayer run or multiplayer match, null in the menus.
        private Session session;

        // Reads the settings and high scores and opens the window at the game's resolution.
        public Game1()
        {
            Config.graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;

            Config.LoadSettings();
            Config.graphics.PreferredBackBufferWidth = (int)Config.screenSize.X;
            Config.graphics.PreferredBackBufferHeight = (int)Config.screenSize.Y;
            Config.graphics.IsFullScreen = Config.fullscreen;

            Config.input = new Input();
            Config.sounds = new SoundHandler();
            Config.highscores = new HighScoreHandler();
            Config.highscores.LoadHighScore();
            Config.AddNavigations();
        }

        // Loads the assets and opens the main menu.
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Assets.Load(Content);
            menu = new MainMenu();
            transition = new Transition(0.5f);
            Config.sounds.PlayBGM(Assets.BGM_menu);
        }

        // Updates the input and the current screen, and swaps screens once the fade covers them.
        protected override void Update(GameTime gameTime)
        {
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            Config.input.Update(Keyboard.GetState(), Mouse.GetState());
            transition.Update(deltaTime);

            if (transition.state == Transition.TransitionState.Done)
            {
                if (session == null)
                {
                    session = new Session(menu.state == MainMenu.MenuState.Singleplayer);
                    menu.state = MainMenu.MenuState.Menu;
                    Config.sounds.PlayBGM(Assets.BGM_game);
                }
                else
                {
                    // A finished singleplayer run goes on to the high score table.
                    if (Config.singleplayer)
                        menu.state = MainMenu.MenuState.HighScore;
                    session = null;
                    Config.sounds.PlayBGM(Assets.BGM_menu);
                }
                transition = new Transition(0.5f);
            }
            else if (transition.state != Transition.TransitionState.FadeIn)
            {
                if (session == null)
                    menu.Update(deltaTime);
                else
                    session.Update(deltaTime);

                bool leave = session == null ? menu.state == MainMenu.MenuState.Singleplayer || menu.state == MainMenu.MenuState.Multiplayer : session.finished;
                if (leave)
                {
                    transition.Reset();
                    transition.state = Transition.TransitionState.FadeIn;
                }
            }

            if (Config.Exit)
                Exit();
            base.Update(gameTime);
        }

        // Draws the current screen with the fade over it.
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            if (session == null)
                menu.Draw(spriteBatch);
            else
                session.Draw(spriteBatch);
            transition.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
