/*
 * Draws a menu screen: a full-screen background, a logo that drops from the top to rest near the
 * bottom, and a right-aligned column of item names where the selected one pulses. Update moves the
 * logo and picks the item under the mouse. It uses hit rectangles that Draw fills in from the
 * measured text, so mouse selection only starts working after the first Draw. Change moves the
 * selection by keyboard or pad and wraps around at both ends.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System;

namespace Ideia
{
    class Screen
    {
        Texture2D backGround, middleLogo, middleLogoWB, parachute;
        Vector2 LogoPos;
        Color cor;
        Rectangle[] rects;
        bool isFalling;
        int h;
        bool isOver;

        string[] menu;
        int selectedMenu;

        public bool IsOver
        {
            get { return isOver; }
        }
        public int Selected
        {
            get { return selectedMenu; }
        }

        public Screen(string[] Menus, Texture2D Back, Texture2D Middle, Texture2D MiddleWB, Texture2D Parachute, Vector2 size)
        {
            LogoPos = new Vector2(size.X / 2, 0);
            // The logo stops where its centre sits the logo height plus 30 pixels above the bottom
            // edge.
            h = (int)(size.Y - (Middle.Height + 30));
            isFalling = true;
            menu = Menus;
            backGround = Back;
            middleLogo = Middle;
            middleLogoWB = MiddleWB;
            parachute = Parachute;
            selectedMenu = 0;
            rects = new Rectangle[menu.Length];
            for (int i = 0; i < menu.Length; i++)
            {
                rects[i] = new Rectangle();
            }
        }

        public void Update(Input input, double elapsedTime)
        {
            // The logo falls at 400 pixels per second. An overshoot is clamped to h and ends the
            // falling phase, which switches Draw to the other logo texture.
            if (LogoPos.Y < h)
                LogoPos.Y += (float)(elapsedTime * 400);
            if (LogoPos.Y > h)
            {
                LogoPos.Y = h;
                isFalling = false;
            }

            // IsOver is cleared every frame so it reflects only the current pointer position. If
            // rectangles overlap, the last matching item wins.
            isOver = false;
            for (int i = 0; i < rects.Length; i++)
            {
                if (rects[i].Contains((int)input.MouseXYPosition().X, (int)input.MouseXYPosition().Y))
                {
                    selectedMenu = i;
                    isOver = true;
                }
            }
        }
        public void Draw(SpriteBatch sprite, Vector2 size, SpriteFont sFont, double time)
        {
            sprite.Draw(backGround, new Rectangle(0, 0, (int)size.X, (int)size.Y), Color.White);
            // Both logo variants are drawn with the size and centre taken from middleLogo.
            if (isFalling)
                sprite.Draw(middleLogoWB, LogoPos, new Rectangle(0, 0, middleLogo.Width, middleLogo.Height), Color.White, 0f, new Vector2(middleLogo.Width / 2, middleLogo.Height / 2), 1f, SpriteEffects.None, 0);
            else
                sprite.Draw(middleLogo, LogoPos, new Rectangle(0, 0, middleLogo.Width, middleLogo.Height), Color.White, 0f, new Vector2(middleLogo.Width / 2, middleLogo.Height / 2), 1f, SpriteEffects.None, 0);
            for (int i = 0; i < menu.Length; i++)
            {
                Vector2 strSize = sFont.MeasureString(menu[i]);
                // Items sit 40 pixels from the right edge, 50 pixels apart, starting at Y 40. The
                // hit rectangle is moved up by half the text height because the text is drawn with
                // its origin at its vertical centre.
                Vector2 strPos = new Vector2(size.X - (strSize.X + 40), 40 + 50 * i);
                rects[i] = new Rectangle((int)strPos.X, (int)(strPos.Y - strSize.Y / 2), (int)strSize.X, (int)strSize.Y);
                Color cor = Color.White;
                float scale = 1f;
                if (i == selectedMenu)
                {
                    // The colour is yellow with alpha 1 + sin(time), so it fades as the sine goes
                    // negative. The scale swings from 0.5 at sin -1 to about 1.17 at sin 1.
                    cor = new Color(new Vector4(255, 255, 0, 1 + (float)Math.Sin(time)));
                    scale = (0.5f) + (float)(Math.Sin(time) + 1) / 3;
                }
                sprite.DrawString(sFont, menu[i], strPos, cor, 0f, new Vector2(0, sFont.MeasureString(menu[i]).Y / 2), scale, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// With three items, Change(-1) from 0 gives -1, and the second loop adds 3 to reach 2. The
        /// loops wrap steps of any size.
        /// </summary>
        public void Change(int i)
        {
            selectedMenu += i;
            while (selectedMenu > menu.Length -1)
                selectedMenu -= menu.Length;
            while (selectedMenu < 0)
                selectedMenu += menu.Length;
        }
    }
}
