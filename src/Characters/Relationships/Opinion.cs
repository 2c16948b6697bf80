/*
 * Holds one named opinion score, kept within -100 to 100, and raises OpinionChanged whenever an
 * assignment reaches the setter. The constructor and save-data restores both go through the same
 * clamping setter.
 */
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Management.Persistence.Data;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Relationships
{
    public class Opinion
    {
        public static readonly int Min = -100;
        public static readonly int Max = 100;

        private string nameLocalizationKey;
        private int score;

        public event EventHandler<ValueChangeEventArgs<int>> OpinionChanged;

        public Opinion(string nameLocalizationKey, int score)
        {
            NameLocalizationKey = nameLocalizationKey;
            Score = score;
        }

        public string NameLocalizationKey { get => nameLocalizationKey; set => nameLocalizationKey = value; }
        public int Score { 
            get => score; 
            set {
                // The early return compares the unclamped request. Setting 150 when the score is
                // already 100 still runs and raises an event whose applied change is 0.
                if (value == score) return;

                // The local named delta holds the old score, not a difference.
                int delta = score; 
                score = value;
                score = Mathf.Clamp(score, Min, Max); ;

                // Example: a score of 90 set to 120 is clamped to 100, and the event is built from
                // 30 (value minus old score) and 10 (clamped score minus old score).
                OpinionChanged?.Invoke(this, new ValueChangeEventArgs<int>(value - delta, score - delta));
            } 
        }

        public void OverrideOpinion(SavedOpinion savedOpinion)
        {
            NameLocalizationKey = savedOpinion.NameLocalizationKey;
            Score = savedOpinion.Score;
        }
    }
}
