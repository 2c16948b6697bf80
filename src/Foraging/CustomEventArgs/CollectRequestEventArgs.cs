/*
 * Event data carrying a percentage, fixed at construction because the setter is private.
 */
using UnityEngine;
using System;

namespace Vellezo.Rlcs.Foraging.CustomEventArgs
{
    public class CollectRequestEventArgs : EventArgs
    {
        public CollectRequestEventArgs (float percentage)
        {
            Percentage = percentage;
        }

        public float Percentage { get; private set; }
    }
}
