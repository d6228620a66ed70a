/*
 * Draws the current level's background centred on screen and slowly zooms into it. Once zoom
 * passes 3, FinishLevel reports true, and PastLevel moves to the next texture and refits the zoom.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ideia
{
    class Scenario
    {
        private Texture2D[] text;
        public int Level { get { return level; } }
                        
        int level;
        private float zoom;
        public bool FinishLevel { get { return (zoom > 3); } }
        public Scenario(Texture2D[] texture,Vector2 size)
        {
            zoom = 1.3f;     
            level = 0;
            float widthRatio = size.X / texture[0].Width;
            float heightRatio = size.Y / texture[0].Height;
            // Taking the larger ratio makes the image cover the whole screen; it overrides the 1.3
            // set above.
            if (heightRatio > widthRatio)
                zoom = heightRatio;
            else
                zoom = widthRatio;
            
            text = texture;
        }
        public void Update(double elapsedTime)
        {
            if (!FinishLevel)
                zoom = (float)(zoom * (1 + elapsedTime * 0.02f));
        }
        public void Draw(SpriteBatch sprite, Vector2 size)
        {
            sprite.Draw(text[level], new Vector2(size.X / 2, size.Y / 2),
                new Rectangle (0, 0, text[level].Width, text[level].Height), Color.White, 0, 
                new Vector2((text[level].Width / 2), (text[level].Height / 2)), zoom, SpriteEffects.None, 0);
        }
        public void PastLevel(Vector2 size)
        {
            // The texture array must hold an entry for the new level.
            level++;
            float widthRatio = size.X / text[level].Width;
            float heightRatio = size.Y / text[level].Height;
            if (heightRatio > widthRatio)
                zoom = heightRatio;
            else
                zoom = widthRatio;
        }
    }
}
