using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    /// <summary>
    /// Creates the game's parts and joins them: the main menu, and the jump that JUMP starts.
    /// </summary>
    class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D backgroundTexture, logoTexture, logoWBTexture, parachuteTexture;
        SoundClass sound;
        Input input;
        Menu menu;
        Vector2 size;
        bool enterGame, getout;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            size = new Vector2(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            font = Content.Load<SpriteFont>("font");
            backgroundTexture = Content.Load<Texture2D>("background");
            logoTexture = Content.Load<Texture2D>("logo");
            logoWBTexture = Content.Load<Texture2D>("logoWB");
            parachuteTexture = Content.Load<Texture2D>("parachute");
            // Sound indices: 0 confirm.
            sound = new SoundClass(new SoundEffect[] { Content.Load<SoundEffect>("confirm") });
            input = new Input();
            menu = new Menu(backgroundTexture, logoTexture, logoWBTexture, parachuteTexture, size);
        }

        protected override void Update(GameTime gameTime)
        {
            double elapsedTime = gameTime.ElapsedGameTime.TotalSeconds;
            input.Update(Keyboard.GetState(), Mouse.GetState(), GamePad.GetState(PlayerIndex.One));
            if (!enterGame)
            {
                menu.Update(input, ref enterGame, ref getout, elapsedTime, sound);
                if (getout)
                    Exit();
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            if (!enterGame)
                menu.Draw(spriteBatch, size, font, gameTime.TotalGameTime.TotalSeconds);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
