// Stand-in for the Unity engine: AudioSource, a sound player (state only, nothing is heard).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        // The last clip given to PlayOneShot, and its volume scale.
        public AudioClip lastOneShotClip { get; private set; }
        public float lastOneShotVolumeScale { get; private set; }

        public void Play()
        {
            // Stays true until Stop; Unity's ends with the clip.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShotClip, float volumeScale = 1f)
        {
            lastOneShotClip = oneShotClip;
            lastOneShotVolumeScale = volumeScale;
        }
    }
}
