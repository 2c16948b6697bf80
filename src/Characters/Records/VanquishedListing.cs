/*
 * Keeps three tallies of defeated enemies, sole, shared and wounded, each mapping an enemy name
 * key to how many times it was added, plus a total score summed over all three and some figures
 * from the last combat. The three Add methods feed AddToRecords, the record properties turn
 * tallies into SavedVanquishedEnemy lists, and MakeSaveData and LoadData move only the score and
 * the tallies to and from SavedVanquishedEnemies.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Records
{
    public class VanquishedEnemiesListing
    {
        int lastCombatKillCount;
        int lastCombatSharedKillCount;
        int lastCombatLength;
        bool lastPhalanxBroken;
        int lastPhalanxBrokenFatigue;
        /// <summary>
        /// Not set in the constructor, so it starts at the int default of 0.
        /// </summary>
        int totalScore;

        Dictionary<string, int> vanquishedRecords;
        Dictionary<string, int> sharedVanquishedRecords;
        Dictionary<string, int> woundedVanquishedRecords;

        public VanquishedEnemiesListing()
        {
            lastCombatKillCount = 0;
            lastCombatSharedKillCount = 0;
            lastCombatLength = 0;
            lastPhalanxBroken = false;
            lastPhalanxBrokenFatigue = 0;
            vanquishedRecords = new Dictionary<string, int>();
            sharedVanquishedRecords = new Dictionary<string, int>();
            woundedVanquishedRecords = new Dictionary<string, int>();
        }

        /// <summary>
        /// The last-combat fields are plain settable values; nothing in this class changes them
        /// except their setters and the constructor.
        /// </summary>
        public int LastCombatKillCount { get => lastCombatKillCount; set => lastCombatKillCount = value; }
        public int LastCombatSharedKillCount { get => lastCombatSharedKillCount; set => lastCombatSharedKillCount = value; }
        public int LastCombatLength { get => lastCombatLength; set => lastCombatLength = value; }
        public bool LastPhalanxBroken { get => lastPhalanxBroken; set => lastPhalanxBroken = value; }
        public int LastPhalanxBrokenFatigue { get => lastPhalanxBrokenFatigue; set => lastPhalanxBrokenFatigue = value; }
        public IEnumerable<SavedVanquishedEnemy> VanquishedRecords { get => ConvertVanquished(); }
        public IEnumerable<SavedVanquishedEnemy> SharedVanquishedRecords { get => ConvertSharedVanquished(); }
        public IEnumerable<SavedVanquishedEnemy> WoundedVanquishedRecords { get => ConvertWoundedVanquished(); }
        public int Score { get => totalScore; }

        public void AddVanquished(string nameLocKey, int score)
        {
            AddToRecords(vanquishedRecords, nameLocKey, score);
        }


        public void AddSharedVanquished(string nameLocKey, int score)
        {
            AddToRecords(sharedVanquishedRecords, nameLocKey, score);
        }

        public void AddWoundedVanquished(string nameLocKey, int score)
        {
            AddToRecords(woundedVanquishedRecords, nameLocKey, score);
        }

        /// <summary>
        /// Only the score and tallies are cleared; the last-combat fields keep their values.
        /// </summary>
        public void Clear()
        {
            totalScore = 0;
            vanquishedRecords.Clear();
            sharedVanquishedRecords.Clear();
            woundedVanquishedRecords.Clear();
        }

        public SavedVanquishedEnemies MakeSaveData()
        {
            return new SavedVanquishedEnemies(totalScore, VanquishedRecords, SharedVanquishedRecords, WoundedVanquishedRecords);
        }

        public void LoadData(SavedVanquishedEnemies savedData)
        {
            // The score is restored as saved, not recomputed from the tallies.
            totalScore = savedData.Score;

            // Clearing first keeps loaded entries from merging with current ones; Dictionary.Add
            // throws if one saved list repeats a name key.
            vanquishedRecords.Clear();
            sharedVanquishedRecords.Clear();
            woundedVanquishedRecords.Clear();

            foreach (var entry in savedData.DefeatedEnemies)
            {
                vanquishedRecords.Add(entry.NameLocKey, entry.Quantity);
            }

            foreach (var entry in savedData.SharedDefeatedEnemies)
            {
                sharedVanquishedRecords.Add(entry.NameLocKey, entry.Quantity);
            }

            foreach (var entry in savedData.WoundedDefeatedEnemies)
            {
                woundedVanquishedRecords.Add(entry.NameLocKey, entry.Quantity);
            }
        }

        #region Helpers
        /// <summary>
        /// The count rises by one per call whatever the score, while score goes only into the
        /// total: AddVanquished("x", 5) twice then AddSharedVanquished("x", 3) gives vanquished x =
        /// 2, shared x = 1 and totalScore 13.
        /// </summary>
        private void AddToRecords(Dictionary<string, int> records, string nameLocKey, int score)
        {
            if (records.ContainsKey(nameLocKey))
            {
                records[nameLocKey]++;
            }
            else
            {
                records.Add(nameLocKey, 1);
            }

            totalScore += score;
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertVanquished()
        {
            return ConvertRecords(vanquishedRecords);
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertSharedVanquished()
        {
            return ConvertRecords(sharedVanquishedRecords);
        }

        private IEnumerable<SavedVanquishedEnemy> ConvertWoundedVanquished()
        {
            return ConvertRecords(woundedVanquishedRecords);
        }

        /// <summary>
        /// Builds a new list on every call, so each read of a record property is a fresh snapshot
        /// in the dictionary's enumeration order.
        /// </summary>
        private IEnumerable<SavedVanquishedEnemy> ConvertRecords(Dictionary<string, int> recordsToConvert)
        {
            ICollection<SavedVanquishedEnemy> convertedList = new List<SavedVanquishedEnemy>();
            foreach (var kvp in recordsToConvert)
            {
                convertedList.Add(new SavedVanquishedEnemy(kvp.Key, kvp.Value));
            }

            return convertedList;
        }

        #endregion
    }
}
