/*
 * Serializable tier entry that pairs a level with a numeric modifier and a description key,
 * translated on request through the supplied ILocalizer.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Characters.Stats
{
    [Serializable]
    public class StatTier
    {
        [SerializeField]
        private int level;

        [SerializeField]
        private float modifier;

        [SerializeField]
        private string description;

        public string GetLocalizedDescription(ILocalizer translator)
        {
            return translator.LocalizeKey(description);
        }

        public int Level { get => level; }
        public float Modifier { get => modifier; }

    }
}
