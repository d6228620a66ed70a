/*
 * Animates one cloud sprite that appears, grows and fades. Reset drops it at a random spot in the
 * middle half of the screen, with a random size and sheet cell. Update grows its height counter h
 * while fading it in and later out, and Draw scales it by h. When it is fully faded, IsActive
 * turns false and the object can be reused through Reset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    class Nuvem
    {        
        private static readonly Random random = new Random();
        private Vector2 position;
        private float transparency;
        private float h;
        private float size;
        private int type;
        private bool isActive;
        public bool IsActive { get { return isActive; } }
        public int Type { get { return type; } }
        public Nuvem(Vector2 screenSize)
        {
            Reset(screenSize);
        }
        public void Update(double elapsedTime, Vector2 screenSize)
        {
            // Alpha rises by 255 per second only while h is under 15, and it holds steady while h
            // is between 15 and 50.
            if (h < 15)
                transparency += (float)(255 * elapsedTime);
            if (size != 0)
                h += (float)(elapsedTime * size * 40);
            // Past 50 the cloud fades out; with size 0.5, h climbs 20 per second, so the fade
            // starts after 2.5 s.
            if (h > 50)
            {
                transparency -= (float)(255 * elapsedTime);
            }
            if (transparency < 0)
            {
                isActive = false;
            }
        }
        public void Draw(SpriteBatch sprite, Texture2D text, Rectangle rect)
        {
            sprite.Draw(text, position, rect ,new Color(255,255,255,(transparency/255)), 0
                , new Vector2(rect.Width / 2, rect.Height / 2), Scale(), SpriteEffects.None , 0);
        }
        public float Scale()
        {
            // For example, h 50 and size 0.8 give a scale of 8.
            return h * size /5;
        }
        public static Rectangle SpriteByType(int Type)
        {
            switch(Type)
            {
                case 0: return new Rectangle(0, 0, 256, 170);
                case 1: return new Rectangle(256, 0, 256, 170);
                case 2: return new Rectangle(0, 170, 256, 170);
                case 3: return new Rectangle(256, 170, 256, 170);
                case 4: return new Rectangle(0, 340, 256, 170);
                case 5: return new Rectangle(256, 340, 256, 170);
                default: return new Rectangle(0, 0, 0, 0);
            }
        }
        public void Reset(Vector2 screenSize)
        {
            // X lands in [W/4, 3W/4), and Y does the same, which keeps clouds in the central half
            // of the screen.
            position.X = (screenSize.X / 4) + random.Next((int)screenSize.X/2);
            position.Y = (screenSize.Y / 4) + random.Next((int)screenSize.Y/2);
            // This gives a size from 0.5 to 0.999.
            size = (float)(random.Next(500)+500) / 1000;
            type = random.Next(6);
            transparency = 0;
            isActive = true;
            h = 0;
        }
    }
}
