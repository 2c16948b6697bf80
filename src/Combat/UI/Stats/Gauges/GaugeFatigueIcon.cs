/*
 * Serializable pairing of a fatigue level with the sprite shown for the level that follows it.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Stats.Gauges
{
    [Serializable]
    public class GaugeFatigueIcon
    {
        [SerializeField]
        private int level;

        [SerializeField]
        private Sprite nextLevelIcon;

        public int Level => level;
        public Sprite NextLevelIcon => nextLevelIcon;
    }
}
