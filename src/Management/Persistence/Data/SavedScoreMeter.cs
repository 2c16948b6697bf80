/*
 * Serializable snapshot of a score meter: a score and a credits count. The constructor sets both,
 * and the private setters leave outside code able only to read them.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    [System.Serializable]
    public class SavedScoreMeter
    {
        [SerializeField]
        private int score;
        [SerializeField]
        private int credits;

        public SavedScoreMeter(int score, int credits)
        {
            Score = score;
            Credits = credits;
        }

        public int Score { get => score; private set => score = value; }
        public int Credits { get => credits; private set => credits = value; }
    }
}
