/*
 * Plays effect clips through one AudioSource and the music clip on a looping second source. Mute
 * and music-off are stored as 0/1 ints in PlayerPrefs and read back at each check. Awake publishes
 * the instance, and Start starts the music unless it is off.
 */
using UnityEngine;

namespace AlneZo
{
    /// <summary>
    /// Plays the game's sounds and the looping music. Mute and music-off are kept in PlayerPrefs.
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;

        public AudioClip PlayerTap, Gameover, lvlComplete, button, Music;
        public AudioSource AudioSource;
        public AudioSource ClockAudioSource;
        public AudioSource MusicAudioSource;

        private const string MUTE = "Mute";
        private const string MUSICOFF = "MusicOff";

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            MusicAudioSource.clip = Music;
            MusicAudioSource.loop = true;
            if (!IsMusicOff())
            {
                MusicAudioSource.Play();
            }
        }

        /// <summary>
        /// When muted nothing plays. A one-shot plays over whatever the source is playing;
        /// otherwise the clip replaces the source's current clip and restarts it.
        /// </summary>
        public void PlaySound(AudioClip clip, bool isOneShot = false, float volume = 1f)
        {
            if (IsMuted())
            {
                return;
            }
            if (isOneShot)
            {
                AudioSource.PlayOneShot(clip, volume);
            }
            else
            {
                AudioSource.clip = clip;
                AudioSource.Play();
            }
        }

        /// <summary>
        /// Turns the game sound and music down (true) or back up (false).
        /// </summary>
        public void SetMixer(bool isDown)
        {
            // Down sets both volumes to 0.5 and up sets them to 1; the clock source keeps its
            // volume.
            float volume = isDown ? 0.5f : 1f;
            AudioSource.volume = volume;
            MusicAudioSource.volume = volume;
        }

        public void StopClockSound()
        {
            ClockAudioSource.Stop();
        }

        public void ToggleMute()
        {
            // Flips the stored flag and saves at once: an unset key reads 0, so the first toggle
            // stores 1, muted.
            PlayerPrefs.SetInt(MUTE, IsMuted() ? 0 : 1);
            PlayerPrefs.Save();
        }

        public bool IsMuted()
        {
            return PlayerPrefs.GetInt(MUTE, 0) == 1;
        }

        public void ToggleMusic()
        {
            PlayerPrefs.SetInt(MUSICOFF, IsMusicOff() ? 0 : 1);
            PlayerPrefs.Save();
            // Reads back the flag just written, so the music stops if it was on before and starts
            // if it was off.
            if (IsMusicOff())
            {
                MusicAudioSource.Stop();
            }
            else
            {
                MusicAudioSource.Play();
            }
        }

        public bool IsMusicOff()
        {
            return PlayerPrefs.GetInt(MUSICOFF, 0) == 1;
        }
    }
}
