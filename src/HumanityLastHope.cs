using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace HumanityLastHope
{
    /// <summary>
    /// The game: the star field falling behind the title menu, and the star field alone once
    /// "Start Game" is chosen.
    /// </summary>
    class HumanityLastHope : Game
    {
        enum GameState
        {
            TitleScreen,
            Playing
        }

        GraphicsDeviceManager mGraphics;
        SpriteBatch mSpriteBatch;

        StarField mStarField;
        MenuManager mMenuManager;

        GameState mGameState = GameState.TitleScreen;

        int miScreenWidth = 1024;
        int miScreenHeight = 768;

        public HumanityLastHope()
        {
            mGraphics = new GraphicsDeviceManager(this);
            mGraphics.PreferredBackBufferWidth = miScreenWidth;
            mGraphics.PreferredBackBufferHeight = miScreenHeight;

            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            mSpriteBatch = new SpriteBatch(GraphicsDevice);

            // sounds load before anything can play them
            SoundManager.Initialize(Content);

            mStarField = new StarField(miScreenWidth, miScreenHeight, 200, new Vector2(0, 30),
                Content.Load<Texture2D>("Textures/Star"), new Rectangle(0, 0, 2, 2));

            // the menu type of each item is its index, which CheckSelection returns
            mMenuManager = new MenuManager(0, Content.Load<SpriteFont>("Fonts/MenuFont"));
            mMenuManager.AddMenuItem("Start Game", new Vector2(420, 320), 0);
            mMenuManager.AddMenuItem("Exit", new Vector2(420, 380), 1);

            SoundManager.PlayTitleMusic();
        }

        protected override void Update(GameTime _gameTime)
        {
            mStarField.Update(_gameTime);

            // CheckSelection repeats while Space is held, so the menu is asked on the title screen only
            if (mGameState == GameState.TitleScreen)
            {
                mMenuManager.Update(_gameTime);

                switch (mMenuManager.CheckSelection(Keyboard.GetState()))
                {
                    case 0:
                        SoundManager.StopTitleMusic();
                        SoundManager.PlayMainMusic();
                        mGameState = GameState.Playing;
                        break;
                    case 1:
                        Exit();
                        break;
                }
            }

            base.Update(_gameTime);
        }

        protected override void Draw(GameTime _gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            mSpriteBatch.Begin();
            mStarField.Draw(mSpriteBatch);
            if (mGameState == GameState.TitleScreen)
            {
                mMenuManager.Draw(mSpriteBatch);
            }
            mSpriteBatch.End();

            base.Draw(_gameTime);
        }
    }
}
