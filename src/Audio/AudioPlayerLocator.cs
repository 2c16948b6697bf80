/*
 * Static registry holding one sound-effect player and one music player. Each Provide call replaces
 * the previous player, and both getters return null until a player is provided.
 */
namespace Vellezo.Rlcs.Audio {
    public static class AudioPlayerLocator {
        private static IAudioPlayer currentSfxPlayer;
        private static IAudioPlayer currentMusicPlayer;

        public static IAudioPlayer SfxPlayer => currentSfxPlayer;
        public static IAudioPlayer MusicPlayer => currentMusicPlayer;

        public static void ProvideSfxPlayer(IAudioPlayer sfxPlayer) {
            currentSfxPlayer = sfxPlayer;
        }

        public static void ProvideMusicPlayer(IAudioPlayer musicPlayer) {
            currentMusicPlayer = musicPlayer;
        }
    }
}
