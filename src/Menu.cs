/*
 * Runs the main menu on top of a Screen. Each Update lets the Screen animate and track the mouse,
 * then reads Enter, Start or a left click on an item to act on the selection, and reads Up/Down,
 * the d-pad or the left stick to move it. The first item raises enterGame and the third raises
 * getout. The second toggles a credits overlay that Draw adds near the bottom of the screen.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Ideia
{
    class Menu
    {
        Screen menu;
        bool credits;

        public Menu(Texture2D back, Texture2D middle, Texture2D middleWB, Texture2D parachute, Vector2 size)
        {
            string[] items = new string[] { 
                "JUMP",
                "CREDITS",
                "EXIT",
            };
            menu = new Screen(items,back,middle,middleWB, parachute, size);
            credits = false;
        }

        /// <summary>
        /// Both ref flags are only ever set to true here, so the caller has to clear them.
        /// </summary>
        public void Update(Input input, ref bool enterGame, ref bool getout, double elapsedTime, SoundClass sc)
        {
            // Screen.Update runs first so that a mouse hover updates Selected and IsOver before
            // the confirm check reads them.
            menu.Update(input, elapsedTime);

            // A click counts only while the pointer is over an item, so clicks elsewhere do
            // nothing.
            if (input.IsNewPress(Keys.Enter) || input.Controller.ButtonIsNewPress(Buttons.Start) || (input.MouseLeftButtonIsNewPress() && menu.IsOver))
            {
                sc.Play(0);
                // Indices follow the items array order: 0 jump, 1 credits, 2 exit.
                if (menu.Selected == 0)
                    enterGame = true;
                else if (menu.Selected == 1)
                {
                    // Each confirm on the second item flips the overlay, so pressing it twice
                    // hides the credits again.
                    if (credits)
                        credits = false;
                    else
                        credits = true;
                }
                else
                {
                    getout = true;
                }
            }
            if (input.IsNewPress(Keys.Up) || input.Controller.ButtonIsNewPress(Buttons.DPadUp)
                || input.Controller.ButtonIsNewPress(Buttons.LeftThumbstickUp))
            {
                // Change wraps around, so Up on the first item selects the last one.
                menu.Change(-1);
            }
            if (input.IsNewPress(Keys.Down) || input.Controller.ButtonIsNewPress(Buttons.DPadDown)
                || input.Controller.ButtonIsNewPress(Buttons.LeftThumbstickDown))
            {
                menu.Change(1);
            }
        }

        public void Draw(SpriteBatch sprite, Vector2 size, SpriteFont sFont, double time)
        {
            menu.Draw(sprite, size, sFont, time);
            if (credits)
            {
                string outraString = "Game Developed by: Marta Ferreira,";
                // Each line is centred by subtracting half its measured width from the horizontal
                // centre of the screen.
                Vector2 tamString = sFont.MeasureString(outraString);
                sprite.DrawString(sFont, outraString, new Vector2(size.X / 2 - tamString.X / 2, size.Y - 105), Color.Yellow);
                outraString = "Rafael Costa Neto & Pedro M. Souza";
                tamString = sFont.MeasureString(outraString);
                sprite.DrawString(sFont, "Rafael Costa Neto & Pedro M. Souza", new Vector2(size.X / 2 - tamString.X / 2, size.Y - 55), Color.Yellow);
            }
        }
    }
}
