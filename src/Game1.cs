/*
 * Game1 switches between the menu and a jump on enterGame, and within a jump on
 * scenario.FinishLevel. Each Update first refreshes Input. It then either lets the menu raise
 * enterGame or getout through ref parameters, or runs UpdateFall until the scenario reports its
 * level finished, then UpdateParachute until the transition ends. NewJump builds every jump object
 * at once, and Draw follows the same branches, so the jump fields are read only after NewJump has
 * run.
 */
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
        Texture2D backgroundTexture, logoTexture, logoWBTexture, parachuteTexture, humanTexture, goalTexture, nuvemTexture;
        Texture2D[] levelTextures;
        SoundClass sound;
        Input input;
        Menu menu;
        Vector2 size;
        /// <summary>
        /// getout is set only by the menu and makes Update call Exit; enterGame is cleared again by
        /// UpdateParachute after the last level.
        /// </summary>
        bool enterGame, getout;

        Player player;
        Human human;
        Scenario scenario;
        Goal goal;
        Nuvem[] nuvens;
        Transition transition;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The viewport size is read once here, and every object that positions itself gets
            // this one snapshot.
            size = new Vector2(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            font = Content.Load<SpriteFont>("font");
            backgroundTexture = Content.Load<Texture2D>("background");
            logoTexture = Content.Load<Texture2D>("logo");
            logoWBTexture = Content.Load<Texture2D>("logoWB");
            parachuteTexture = Content.Load<Texture2D>("parachute");
            humanTexture = Content.Load<Texture2D>("human");
            goalTexture = Content.Load<Texture2D>("goal");
            nuvemTexture = Content.Load<Texture2D>("nuvem");
            // The array's length caps the levels: UpdateParachute moves on while scenario.Level +
            // 1 is below it. With these two entries, level 0 leads to level 1, and the end of
            // level 1 returns to the menu.
            levelTextures = new Texture2D[] { Content.Load<Texture2D>("level0"), Content.Load<Texture2D>("level1") };
            // Sound indices: 0 confirm.
            sound = new SoundClass(new SoundEffect[] { Content.Load<SoundEffect>("confirm") });
            input = new Input();
            menu = new Menu(backgroundTexture, logoTexture, logoWBTexture, parachuteTexture, size);
        }

        protected override void Update(GameTime gameTime)
        {
            double elapsedTime = gameTime.ElapsedGameTime.TotalSeconds;
            // Input is refreshed once a frame, before either branch runs, so the menu and the
            // player read the same snapshot and presses stay edge-triggered.
            input.Update(Keyboard.GetState(), Mouse.GetState(), GamePad.GetState(PlayerIndex.One));
            if (!enterGame)
            {
                menu.Update(input, ref enterGame, ref getout, elapsedTime, sound);
                if (getout)
                    Exit();
                // The jump is built in the same frame the menu confirms it, because Draw runs
                // after Update and would otherwise read the still-null jump fields.
                if (enterGame)
                    NewJump(gameTime);
            }
            else if (!scenario.FinishLevel)
                UpdateFall(gameTime, elapsedTime);
            else
                UpdateParachute(elapsedTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// Every jump object is replaced, so a jump started from the menu begins with a new player
        /// and a new scenario at level 0.
        /// </summary>
        void NewJump(GameTime gameTime)
        {
            player = new Player();
            human = new Human(size / 2);
            scenario = new Scenario(levelTextures, size);
            goal = new Goal(size, gameTime.TotalGameTime.TotalMilliseconds);
            nuvens = new Nuvem[] { new Nuvem(size), new Nuvem(size), new Nuvem(size) };
            transition = new Transition(human);
        }

        void UpdateFall(GameTime gameTime, double elapsedTime)
        {
            // Both sticks blow on the one skydiver.
            player.Update(input);
            human.Update(elapsedTime, player.WindForce + player.WindForce2, size);
            scenario.Update(elapsedTime);
            foreach (Nuvem nuvem in nuvens)
            {
                nuvem.Update(elapsedTime, size);
                if (!nuvem.IsActive)
                    nuvem.Reset(size);
            }
            // Reached within half a human cell: a quicker catch scores more, 1 to 10.
            if (Vector2.Distance(human.Position, goal.Position) < 64)
            {
                // TimeHere is truncated: a goal reached after 2.75 s scores maxTime - 2.
                player.AddPoints(Goal.maxTime - (int)goal.TimeHere);
                goal.Reset(size, gameTime.TotalGameTime.TotalMilliseconds);
            }
            else if (goal.TimeHere > Goal.maxTime)
                goal.Reset(size, gameTime.TotalGameTime.TotalMilliseconds);
            // The ground is near: the parachute opens.
            if (scenario.FinishLevel)
            {
                transition.Reset(human);
                transition.Begin();
            }
        }

        void UpdateParachute(double elapsedTime)
        {
            transition.Update(elapsedTime, size, human.Position, human.Rotation);
            // When the transition ends, PastLevel starts the next level, after which FinishLevel
            // is false and falling resumes. After the last level the game returns to the menu and
            // keeps the jump objects until the next NewJump.
            if (transition.TransFinish)
            {
                if (scenario.Level + 1 < levelTextures.Length)
                    scenario.PastLevel(size);
                else
                    enterGame = false;
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // The tints' alpha (clouds fading, the menu highlight) blends as in XNA 3, unpremultiplied.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (!enterGame)
                menu.Draw(spriteBatch, size, font, gameTime.TotalGameTime.TotalSeconds);
            else
            {
                // Deferred sorting draws in call order, so the scenario is the back layer, the
                // clouds come over it, and the points text is drawn last, on top.
                scenario.Draw(spriteBatch, size);
                foreach (Nuvem nuvem in nuvens)
                    nuvem.Draw(spriteBatch, nuvemTexture, Nuvem.SpriteByType(nuvem.Type));
                if (scenario.FinishLevel)
                    transition.Draw(spriteBatch, parachuteTexture);
                else
                {
                    goal.Draw(spriteBatch, goalTexture, size, gameTime.TotalGameTime.TotalSeconds, gameTime.ElapsedGameTime.TotalSeconds);
                    human.Draw(spriteBatch, humanTexture);
                }
                spriteBatch.DrawString(font, "Points: " + player.Points, Vector2.Zero, Color.White);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
