/*
 * Serializable snapshot of four integer stats: health, fatigue, mood and virtue.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// A saved set of stats.
    /// </summary>
    [System.Serializable]
    public class SavedStats
    {
        [SerializeField]
        private int health;
        [SerializeField]
        private int fatigue;
        [SerializeField]
        private int mood;
        [SerializeField]
        private int virtue;

        /// <summary>
        /// The constructor writes the fields directly and the properties have no setters, so only
        /// construction or Unity filling the serialized fields gives a SavedStats its values.
        /// </summary>
        public SavedStats(int health, int fatigue, int mood, int virtue)
        {
            this.health = health;
            this.fatigue = fatigue;
            this.mood = mood;
            this.virtue = virtue;
        }

        public int Health { get => health; }
        public int Fatigue { get => fatigue; }
        public int Mood { get => mood; }
        public int Virtue { get => virtue; }
    }
}
