using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rlcs.Tests
{
    /// <summary>
    /// Base of every test: a clean engine and a fresh folder for saved data and preferences.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "rlcs-tests-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("RLCS_PERSISTENT_DATA", DataFolder);
            Host.Reset();
        }

        public virtual void Dispose()
        {
            Host.Reset();
            Directory.Delete(DataFolder, true);
        }

        /// <summary>
        /// Starts the game as the program does (host/Program.cs): the boot object, then frames until the main menu is
        /// loaded. Returns the boot object, which holds the game's services and the player.
        /// </summary>
        protected GameObject StartGame()
        {
            return RlcsHost.Program.StartGame();
        }

        protected static T Find<T>(GameObject root, string name) where T : Component
        {
            foreach (T component in root.GetComponentsInChildren<T>(true))
            {
                if (component.name == name)
                {
                    return component;
                }
            }
            throw new InvalidOperationException("No " + typeof(T).Name + " named " + name);
        }

        // The live components of type T, as Unity's FindObjectsOfType finds them (none of the game's objects is tagged).
        protected static IEnumerable<T> LiveAll<T>() where T : Component
        {
            return GameObject.FindGameObjectsWithTag("Untagged").Select(go => go.GetComponent<T>()).Where(c => c != null);
        }

        // The first live component of type T, or null (Unity's FindObjectOfType).
        protected static T Live<T>() where T : Component => LiveAll<T>().FirstOrDefault();
    }
}
