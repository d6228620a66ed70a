/*
 * Simulates a falling figure pushed by wind. Each Update adds a wind push that depends on position
 * to the velocity, moves the figure, then removes 4% of the velocity as drag. It also steps a
 * 50-frame animation at 20 frames per second and turns the figure toward the angle that Statics
 * gives for its own position. Draw picks the current frame from a two-row sprite sheet.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ideia
{
    class Human
    {
        const int fps = 20;
        const float airResistance = 0.04f;
        const int frames = 50;
        const float rotationFactor = 0.04f;

        Vector2 position;
        float rotation;
        Vector2 velocity;
        int animation;
        double animationTime;

        public Vector2 Position
        {
            get { return position; }
        }
        public float Rotation
        {
            get { return rotation; }
        }

        public Human(Vector2 Position)
        {
            position = Position;
            rotation = 0;
            animation = 0;
            animationTime = 0;
        }

        public void Update(double elapsedTime, Vector2 WindForce, Vector2 Size)
        {
            animationTime += elapsedTime;
            // At most one frame advances per Update, even if the elapsed time spans several frame
            // periods; the leftover time carries over to the next call.
            if (animationTime > (1.0 / fps))
            {
                animationTime -= (1.0 / fps);
                animation++;
            }
            if (animation >= frames)
                animation = 0;
            velocity += WindForceByPosition(WindForce, Size, position);

            // The figure moves with the full velocity first, and drag is applied afterward, so the
            // reduced velocity only affects the next Update.
            position += velocity;
            velocity -= airResistance * velocity;

            float a = Statics.AngleByMousePosition(position, Size) - MathHelper.ToRadians(90);

            // The turn is limited to rotationFactor radians per Update. Below pi, the rotation
            // steps toward the target: a difference of 0.1 lowers it by 0.04, and a difference of
            // -0.02 snaps it to the target. At pi or more, it steps down by rotationFactor.
            if (rotation != a)
            {
                float diferenca = rotation - a;
                if (diferenca < Math.PI)
                {
                    if (Math.Abs(diferenca) <= rotationFactor)
                        rotation = a;
                    else
                        rotation -= Math.Sign(diferenca) * rotationFactor;
                }
                if (diferenca >= Math.PI)
                {
                    if (diferenca < rotationFactor)
                        rotation = a;
                    else
                        rotation -= rotationFactor;
                }
            }
        }

        /// <summary>
        /// Each wind component scales with the distance to the edge the wind blows toward. For
        /// example, width 800, X 200 and WindForce.X 0.5 give (600/800)*0.5 = 0.375. When a
        /// component is zero, a small drift away from the centre remains, equal to the offset
        /// divided by eight screen heights.
        /// </summary>
        private Vector2 WindForceByPosition(Vector2 WindForce, Vector2 Size, Vector2 Position)
        {
            Vector2 WindForceVariation = new Vector2((Position.X - Size.X / 2) / (Size.Y*8), (Position.Y - Size.Y / 2) / (Size.Y*8));
            if (WindForce.X > 0)
                WindForceVariation.X = (Size.X - Position.X) / Size.X * WindForce.X;
            if (WindForce.X < 0)
                WindForceVariation.X = (Position.X) / Size.X * WindForce.X;
            if (WindForce.Y > 0)
                WindForceVariation.Y = (Size.Y - Position.Y) / Size.Y * WindForce.Y;
            if (WindForce.Y < 0)
                WindForceVariation.Y = (Position.Y) / Size.Y * WindForce.Y;
            return WindForceVariation;
        }

        public void Draw(SpriteBatch sprite, Texture2D HumanTexture)
        {
            // Frames 0 to 24 come from the top row of 128-pixel cells and frames 25 to 49 from the
            // second row; each is drawn about the centre of its cell.
            Rectangle rect = new Rectangle(128 * animation, 0, 128, 128);
            if (animation > 24)
                rect = new Rectangle(128 * (animation - 25), 128, 128, 128);
            sprite.Draw(HumanTexture, position, rect, Color.White, rotation, new Vector2(64, 64), 1f, SpriteEffects.None, 0f);
        }
    }
}
