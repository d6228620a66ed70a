/*
 * Each test drives one Menu directly. The menu is built on the fixture's thread from the game's
 * content and fed frames through its own Input. xUnit makes a new class instance per test, so the
 * menu, its highlight and both flags start fresh each time. Selected and Credits read the menu's
 * private fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Ideia.Tests
{
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameFixture fixture;
        readonly Vector2 size = new Vector2(800, 480);
        readonly Input input = new Input();
        Menu menu;
        SoundClass sound;
        SpriteFont font;
        bool enterGame, getout;

        public MenuTests(GameFixture fixture)
        {
            this.fixture = fixture;
            fixture.Run(() =>
            {
                ContentManager content = fixture.Game.Content;
                font = content.Load<SpriteFont>("font");
                menu = new Menu(content.Load<Texture2D>("background"), content.Load<Texture2D>("logo"), content.Load<Texture2D>("logoWB"), content.Load<Texture2D>("parachute"), size);
                sound = new SoundClass(new SoundEffect[] { content.Load<SoundEffect>("confirm") });
            });
        }

        /// <summary>
        /// A frame is one Input update, then one menu update of 1/60 s that writes the flags
        /// through ref, as Game1 does.
        /// </summary>
        void Frame(KeyboardState keys = default, MouseState mouse = default, GamePadState pad = default)
        {
            input.Update(keys, mouse, pad);
            menu.Update(input, ref enterGame, ref getout, 1 / 60.0, sound);
        }

        /// <summary>
        /// A release frame follows each press so that the next press is new again.
        /// </summary>
        void Press(KeyboardState keys = default, GamePadState pad = default)
        {
            Frame(keys, default, pad);
            Frame();
        }

        static GamePadState Pad(params Buttons[] buttons)
        {
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        }

        /// <summary>
        /// Only the left button can be set; the others stay released.
        /// </summary>
        static MouseState Pointer(int x, int y, bool pressed)
        {
            ButtonState up = ButtonState.Released;
            return new MouseState(x, y, 0, pressed ? ButtonState.Pressed : up, up, up, up, up);
        }

        int Selected
        {
            get { return ((Screen)GameFixture.Field<Menu>("menu").GetValue(menu)).Selected; }
        }

        bool Credits
        {
            get { return (bool)GameFixture.Field<Menu>("credits").GetValue(menu); }
        }

        [Fact]
        public void StartLoadsEveryAssetAndDrawsTheMenu()
        {
            // The buffer matches an 800 by 480 back buffer, and index 10 * 800 + 10 is the pixel
            // at (10, 10).
            var pixels = new Color[800 * 480];
            fixture.Run(() =>
            {
                fixture.Game.Step(0.01);
                fixture.Game.GraphicsDevice.GetBackBufferData(pixels);
            });
            Assert.Equal(new Color(40, 70, 140), pixels[10 * 800 + 10]);
            // The logo, falling (logoWB) or settled, in the middle column; the items' text at the right.
            Assert.Contains(pixels, p => p == new Color(150, 150, 150) || p == new Color(230, 140, 30));
            Assert.Contains(pixels, p => p == Color.White);
        }

        [Fact]
        public void KeysDPadAndLeftStickMoveTheHighlightOneStepAPressWrappingBothWays()
        {
            // Up from index 0 wraps to 2 and Down from there wraps to 0, so there are three items;
            // a stick at Y = -1 counts as down.
            Press(new KeyboardState(Keys.Up));
            Assert.Equal(2, Selected);
            Press(pad: Pad(Buttons.DPadDown));
            Assert.Equal(0, Selected);
            Press(pad: new GamePadState(new Vector2(0, -1), Vector2.Zero, 0, 0, new Buttons[0]));
            Assert.Equal(1, Selected);
            Press(pad: Pad(Buttons.DPadUp));
            Assert.Equal(0, Selected);
            // Down held over two frames moves the highlight only once.
            Frame(new KeyboardState(Keys.Down));
            Frame(new KeyboardState(Keys.Down));
            Assert.Equal(1, Selected);
        }

        [Fact]
        public void TheMouseOverAnItemsTextSelectsItAndAClickConfirmsItButAClickOnEmptySpaceDoesNothing()
        {
            // Hit rectangles come from Draw.
            fixture.Run(() =>
            {
                // Drawing the menu once with its own SpriteBatch lays out the hit rectangles that
                // the mouse is tested against.
                var spriteBatch = new SpriteBatch(fixture.Game.GraphicsDevice);
                spriteBatch.Begin();
                menu.Draw(spriteBatch, size, font, 0);
                spriteBatch.End();
            });
            // The upper half of EXIT as drawn, centred on y = 40 + 50 * 2.
            Vector2 exit = font.MeasureString("EXIT");
            int x = (int)(size.X - 40 - exit.X / 2), y = (int)(140 - exit.Y / 4);
            // Hovering alone, without a click, selects EXIT.
            Frame(mouse: Pointer(x, y, false));
            Assert.Equal(2, Selected);
            // A click away from every item neither confirms anything nor changes the highlight.
            Frame(mouse: Pointer(10, 10, true));
            Assert.False(getout || enterGame);
            Assert.Equal(2, Selected);
            // The button was down in the last frame, so it is released over EXIT first; otherwise
            // the next press would not count as new.
            Frame(mouse: Pointer(x, y, false));
            Frame(mouse: Pointer(x, y, true));
            Assert.True(getout);
        }

        [Fact]
        public void ConfirmingCreditsTogglesThemAndExitAndJumpSetTheirFlags()
        {
            // Down reaches index 1, and Enter there sets the credits flag. Start on the pad then
            // clears it without raising either of the other flags.
            Press(new KeyboardState(Keys.Down));
            Press(new KeyboardState(Keys.Enter));
            Assert.True(Credits);
            Press(pad: Pad(Buttons.Start));
            Assert.False(Credits);
            Assert.False(getout || enterGame);
            // Down to index 2 followed by Enter raises getout only; one more Down wraps to index
            // 0, where Enter raises enterGame.
            Press(new KeyboardState(Keys.Down));
            Press(new KeyboardState(Keys.Enter));
            Assert.True(getout);
            Assert.False(enterGame);
            Press(new KeyboardState(Keys.Down));
            Press(new KeyboardState(Keys.Enter));
            Assert.True(enterGame);
        }
    }
}
