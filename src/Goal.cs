/*
 * Places a target at a random point inside the central half of the screen and counts how long it
 * has been shown. X comes from the millisecond part of the given time and Y from a random
 * generator. Draw both renders the target and advances the counter, so TimeHere grows only while
 * the target is being drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Ideia
{
    class Goal
    {
        public const int maxTime = 10;
        Vector2 position;
        double timeHere;

        public Vector2 Position
        {
            get { return position; }
        }
        public double TimeHere
        {
            get { return timeHere; }
        }

        public Goal(Vector2 Size, double time)
        {
            Reset(Size, time);
        }

        public void Reset(Vector2 Size, double time)
        {
            double xFraction = (time % 1000) / 1000;
            Random rd = new Random();
            double yFraction = rd.NextDouble();
            // Each fraction in [0,1) is shifted to [-0.5,0.5) and scaled by half the screen size,
            // so the point stays in the middle half. For example, width 800 and time 1250 give
            // xFraction 0.25, so X is 400 + (-0.25)*400 = 300.
            position = new Vector2((float)(Size.X/2 + (xFraction-0.5)*Size.X/2), (float)(Size.Y / 2 + (yFraction - 0.5) * Size.Y/2));
            timeHere = 0;
        }

        public void Draw(SpriteBatch sprite, Texture2D text, Vector2 size, double time, double elapsedTime)
        {
            timeHere += elapsedTime;
            // Spins the texture about its centre at half scale, using the running time as the
            // angle in radians.
            sprite.Draw(text, position, new Rectangle(0, 0, text.Width, text.Height), Color.White, (float)time, new Vector2(text.Width / 2, text.Height / 2), 0.5f, SpriteEffects.None, 0);
        }
    }
}
