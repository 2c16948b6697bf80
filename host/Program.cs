using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Rlcs.Interface.UInput;

namespace RlcsHost
{
    /// <summary>
    /// The program's start: plays Unity's part and no more. It creates the first scene's boot object from its asset,
    /// runs frames until the game has loaded its main menu, and tells what the game logged (on the console) and where
    /// it got.
    /// </summary>
    public static class Program
    {
        public const string BootAsset = "Boot";
        public const string MainMenuScene = "MainMenu";
        public const int MaxStartFrames = 300;

        public static int Main()
        {
            GameObject boot = StartGame();
            string scene = SceneManager.GetActiveScene().name;
            Console.WriteLine("Active scene: " + (scene.Length > 0 ? scene : "(none)"));
            bool started = boot != null && scene == MainMenuScene && UnityEngine.Host.Errors.Count == 0;
            UnityEngine.Host.Quit();
            return started ? 0 : 1;
        }

        /// <summary>
        /// Creates the boot object, with its fields, from its asset under Resources (Unity: the first scene is opened),
        /// then runs frames until the main menu is loaded and the screen has faded in (at most MaxStartFrames).
        /// </summary>
        public static GameObject StartGame()
        {
            // The project's settings: the layer of the foraging map's tiles (Unity's tag manager).
            LayerMask.DefineLayer(8, "Map");
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", BootAsset + ".json");
            GameObject boot = UnityEngine.Host.CreateObject(File.ReadAllText(file));
            UnityEngine.Host.RunUntil(() => SceneManager.GetActiveScene().name == MainMenuScene
                && InputListenerTrackerLocator.Tracker?.IsListeningDisabled == false, MaxStartFrames);
            return boot;
        }
    }
}
