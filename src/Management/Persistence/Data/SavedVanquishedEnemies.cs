/*
 * Serializable record of a score and three lists of defeated enemies, each entry pairing a
 * localization key with a quantity. The constructor copies each input sequence into a new list, so
 * later changes to the caller's collections don't reach the saved data; a null sequence makes the
 * List constructor throw.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Saved score and defeated enemies.
    /// </summary>
    [System.Serializable]
    public class SavedVanquishedEnemies
    {
        [SerializeField]
        private int score;

        [SerializeField]
        private List<SavedVanquishedEnemy> defeatedEnemies;

        [SerializeField]
        private List<SavedVanquishedEnemy> sharedDefeatedEnemies;
        [SerializeField]
        private List<SavedVanquishedEnemy> woundedDefeatedEnemies;

        public SavedVanquishedEnemies(int score, IEnumerable<SavedVanquishedEnemy> defeatedEnemies, 
            IEnumerable<SavedVanquishedEnemy> sharedDefeatedEnemies, IEnumerable<SavedVanquishedEnemy> woundedDefeatedEnemies)
        {
            Score = score;
            DefeatedEnemies = new List<SavedVanquishedEnemy>(defeatedEnemies);
            SharedDefeatedEnemies = new List<SavedVanquishedEnemy>(sharedDefeatedEnemies);
            WoundedDefeatedEnemies = new List<SavedVanquishedEnemy>(woundedDefeatedEnemies);
        }

        public int Score { get => score; private set => score = value; }
        /// <summary>
        /// This getter returns the stored list itself, so adding to it changes the saved data.
        /// </summary>
        public List<SavedVanquishedEnemy> DefeatedEnemies { get => defeatedEnemies; private set => defeatedEnemies = value; }
        /// <summary>
        /// The shared and wounded getters fall back to a new empty list when their field is null,
        /// so readers never get null. Items added to that fallback list are lost, because it is
        /// never stored in the field.
        /// </summary>
        public List<SavedVanquishedEnemy> SharedDefeatedEnemies { get => sharedDefeatedEnemies ?? new List<SavedVanquishedEnemy>(); private set => sharedDefeatedEnemies = value; }
        public List<SavedVanquishedEnemy> WoundedDefeatedEnemies { get => woundedDefeatedEnemies ?? new List<SavedVanquishedEnemy>(); private set => woundedDefeatedEnemies = value; }
    }

    /// <summary>
    /// Saved enemy.
    /// </summary>
    [System.Serializable]
    public class SavedVanquishedEnemy
    {
        [SerializeField]
        private string nameLocKey;
        [SerializeField]
        private int quantity;

        /// <summary>
        /// Stores the key and the quantity as given, without checks.
        /// </summary>
        public SavedVanquishedEnemy(string nameLocKey, int quantity)
        {
            NameLocKey = nameLocKey;
            Quantity = quantity;
        }

        public string NameLocKey { get => nameLocKey; private set => nameLocKey = value; }
        public int Quantity { get => quantity; private set => quantity = value; }
    }
}
