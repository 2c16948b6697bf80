using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Rlcs.Audio;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.CombatLoading;
using Vellezo.Rlcs.Rng;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// S1-S8: the program's start, the flow between scenes, saving and loading.
    /// </summary>
    public class StartTests : GameTest
    {
        [Fact]
        public void ProgramStartProvidesTheServicesAndOpensTheMainMenu()
        {
            GameObject boot = StartGame();

            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Assert.False(boot == null);
            GameManager gameManager = boot.GetComponent<GameManager>();
            Assert.Same(gameManager, GameManagementLocator.GamePersistence);
            Assert.Same(gameManager, GameManagementLocator.GameContextOverseer);
            Assert.Same(boot.GetComponent<SceneChanger>(), GameManagementLocator.SceneChanger);
            Assert.Same(Find<PlayerCharacter>(boot, "Player"), PlayerLocator.GetPlayer());
            Assert.Same(boot.GetComponent<AssetBundleCombatLoader>(), CombatLoaderLocator.CombatLoader);
            Assert.NotNull(RandomLocator.RandomGenerator);
            Assert.NotNull(AudioPlayerLocator.SfxPlayer);
            Assert.NotNull(AudioPlayerLocator.MusicPlayer);
            Assert.False(InputListenerTrackerLocator.Tracker.IsListeningDisabled);
            Assert.False(gameManager.HasSavedGame);
            Assert.Equal(0f, Find<CanvasGroup>(boot, "Fader").alpha);
            Assert.Empty(Host.Errors);
        }
    }
}
