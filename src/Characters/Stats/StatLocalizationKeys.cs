/*
 * Asset of localization keys for stat names, edited in the Unity inspector.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Stats
{
    public class StatLocalizationKeys : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Mood stat name")]
        private string mood;
        [SerializeField]
        [Tooltip("Virtue stat name")]
        private string virtue;
        [SerializeField]
        [Tooltip("Fatigue stat name")]
        private string fatigue;
        [SerializeField]
        [Tooltip("Virtue stat name")]
        private string health;
        /// <summary>
        /// The stance and attitude keys are serialized but have no public getter, so only the mood,
        /// virtue, fatigue and health keys are readable from code.
        /// </summary>
        [SerializeField]
        [Tooltip("Stance stat name")]
        private string stance;
        [SerializeField]
        [Tooltip("Attitude stat name")]
        private string attitude;

        public string Mood { get => mood; }
        public string Virtue { get => virtue; }
        public string Fatigue { get => fatigue; }
        public string Health { get => health; }
    }
}
