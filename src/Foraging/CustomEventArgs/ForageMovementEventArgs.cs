/*
 * Event data naming the tile the forager stands on. ForagingMover raises it at start and after
 * each completed step.
 */
using UnityEngine;
using System;

namespace Vellezo.Rlcs.Foraging.CustomEventArgs
{
    public class ForageMovementEventArgs : EventArgs
    {
        public ForageMovementEventArgs (Tile currentTile)
        {
            CurrentTile = currentTile;
        }

        public Tile CurrentTile { get; private set; }
    }
}
