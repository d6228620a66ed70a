/*
 * Holds an array of loaded sound effects and plays one by its index, either with default settings
 * or at a given volume with pitch and pan left at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ideia
{
    class SoundClass
    {
        SoundEffect[] sndeff;

        public SoundClass(SoundEffect[] SoundEffectVector)
        {
            sndeff = SoundEffectVector;
        }

        public void Play(int SoundNo)
        {
            sndeff[SoundNo].Play();
        }

        public void Play(int SoundNo, float Volume)
        {
            sndeff[SoundNo].Play(Volume, 0, 0);
        }
    }
}
