/*
 * Watches the mover's tile changes and raises the static BackToStart event when the forager steps
 * onto a start-type tile after having stood on some other tile.
 */
using Vellezo.Rlcs.Foraging.CustomEventArgs;
using Vellezo.Rlcs.Foraging.Movement;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Tells when the forager, having left the start tile, comes back to it.
    /// </summary>
    public class BackToStartListener : MonoBehaviour
    {
        public static event EventHandler BackToStart;

        [SerializeField]
        private ForagingMover foragingMover;

        [SerializeField]
        private TileType startTileType;

        private bool leftStart;

        private void Awake()
        {
            leftStart = false;
            foragingMover.MovedToTile += ForagingMover_MovedToTile;
        }

        private void OnDestroy()
        {
            foragingMover.MovedToTile -= ForagingMover_MovedToTile;
        }

        private void ForagingMover_MovedToTile(object sender, ForageMovementEventArgs e)
        {
            // Any non-start tile arms the flag. A start tile only raises the event when the flag
            // is armed, so the first arrival at the start does not count.
            if (!e.CurrentTile.IsOfTileType(startTileType))
            {
                leftStart = true;
            }
            else if (leftStart)
            {
                // The flag is reset before the event is raised, so each return needs a fresh
                // departure, and moving between adjacent start tiles raises the event only once.
                leftStart = false;
                BackToStart?.Invoke(this, null);
            }
        }
    }
}
