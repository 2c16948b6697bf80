/*
 * Lets a conversation's sequence switch the background music to one of two clips set in the
 * inspector; each method hands its clip to the shared music player reached through
 * AudioPlayerLocator.
 */
using UnityEngine;
using Vellezo.Rlcs.Audio;

namespace Vellezo.Rlcs.Dialogue
{
    /// <summary>
    /// Music that the conversations' sequences can call for.
    /// </summary>
    public class DialogueJukebox : MonoBehaviour
    {
        [SerializeField]
        private AudioClip battleMusic;

        [SerializeField]
        private AudioClip titlesMusic;

        public void PlayBattleMusic()
        {
            AudioPlayerLocator.MusicPlayer.Play(battleMusic);
        }

        public void PlayTitlesMusic()
        {
            AudioPlayerLocator.MusicPlayer.Play(titlesMusic);
        }
    }
}
