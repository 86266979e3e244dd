/*
 * Plays sound effects and looping background songs through XNA, and skips starting playback while
 * Config.muted is set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Ralbeto
{
    public class SoundHandler
    {
        public SoundHandler()
        {
        }

        public void PlaySFX(SoundEffect sfx)
        {
            if(!Config.muted)
                sfx.Play();
        }

        public void PlayBGM(Song song)
        {
            // Stopping first ends the previous song even when muted, so muting and then switching
            // tracks leaves silence.
            StopBGM();
            if (!Config.muted)
            {
                MediaPlayer.Play(song);
                MediaPlayer.IsRepeating = true;
            }
        }

        public void StopBGM()
        {
            MediaPlayer.Stop();
        }
    }
}
