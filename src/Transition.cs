/*
 * Plays a six-frame strip of 128x128 sprite cells at 20 frames per second, at a position and
 * rotation first taken from a Human, then sets TransFinish. Reset copies the starting pose. Each
 * Update replaces that pose with the caller's values, so the animation follows a moving target.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    class Transition
    {
        private const int fps = 20; private const int frames = 6;                
        private bool transFinish;
        public bool TransFinish { get { return transFinish; } }
        bool begin;
        private Vector2 position;
        public Vector2 Position { get { return position; } }
        private float rotation;
        int animation;
        double animationTime;

        public Transition(Human hum)
        {            
            Reset(hum);
        }          
        public void Reset(Human hum)
        {
            position = hum.Position;
            rotation = hum.Rotation;
            transFinish =false;
            begin = false;
            animation = 0;
            animationTime = 0;
        }
        public void Begin()
        {
            begin = true;
        }
        public void Update(double elapsedTime, Vector2 Size, Vector2 Position, float Rotation)
        {            
            rotation = Rotation;
            position = Position;
            animationTime += elapsedTime;            
            if (animation < frames)
            {
                // At most one frame advances per call, so time left over from a long frame is
                // spent on later calls.
                if (animationTime > 1.0 / fps)
                {
                    animationTime -= 1.0 / fps;
                    animation++;
                }
            }
            else
            {
                // This is set only on the call after the sixth frame is reached.
                transFinish = true;
            }                
        }
        public void Draw(SpriteBatch sprite, Texture2D HumanTexture)
        {
            Rectangle r = new Rectangle(128 * animation, 0, 128, 128);                            
            // The origin (64,64) is the cell centre, so rotation pivots around it.
            sprite.Draw(HumanTexture, position, r, Color.White, rotation, new Vector2(64,64) , 1, SpriteEffects.None, 0);          
        }
    }
}
