/*
 * Turns a success chance into a localized feedback message. A chance of exactly zero gets its own
 * message, which is not decorated. Any other chance picks a feedback tier, localizes that tier's
 * text and passes it through the embellisher. NullExerciseFeedbackMaker returns an empty string
 * instead.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Exercise.Feedback
{
    [Serializable]
    public class ChanceTier
    {
        [SerializeField, Range(0, 1)]
        private float chance;
        [SerializeField]
        private string feedback;

        public float Chance { get => chance; }
        public string GetLocalizedFeedback(ILocalizer translator)
        {
            // An empty or null key returns an empty string without calling the translator.
            return string.IsNullOrEmpty(feedback) ? string.Empty : translator.LocalizeKey(feedback);
        }
    }

    [CreateAssetMenu(fileName = "ExerciseFeedback", menuName = "Rlcs/Character/Training/Feedback")]
    public class ExerciseFeedbackMaker : ScriptableObject, IExerciseFeedbackMaker
    {
        [SerializeField, Tooltip("Feedback messages by chance")]
        private List<ChanceTier> chanceTiers;

        [SerializeField, Space(10), Tooltip("Message displayed when the chance is 0")]
        private string noChanceMessage;

        [SerializeField, Tooltip("Makes the feedback message easily recognizable")]
        private NoticeEmbellisher feedbackEmbellisher;

        public string MakeFeedback(float successChance, ILocalizer translator)
        {
            // Only an exact zero takes this path, so a tiny positive chance still goes through the
            // tiers.
            if (successChance == 0)
            {
                return translator.LocalizeKey(noChanceMessage);
            }
            return feedbackEmbellisher.DecorateText(GetChanceTier(successChance).GetLocalizedFeedback(translator));
        }

        private ChanceTier GetChanceTier(float chance)
        {
            // Picks the highest threshold at or below the chance: with tiers 0.2, 0.5 and 0.8, a
            // chance of 0.6 picks 0.5.
            var chanceTier = chanceTiers
                .Where(ct => ct.Chance <= chance)
                .OrderByDescending(s => s.Chance).FirstOrDefault();

            // When the chance is below every threshold (for example 0.1), the lowest tier is used.
            // First() throws if the list has no tiers.
            if (chanceTier == null)
            {
                chanceTier = chanceTiers.OrderBy(ct => ct.Chance).First();
            }

            return chanceTier;
        }

        private void OnValidate()
        {

        }
    }

    public class NullExerciseFeedbackMaker : IExerciseFeedbackMaker
    {
        public string MakeFeedback(float successChance, ILocalizer translator)
        {
            // Returns empty text for every input and ignores the translator.
            return string.Empty;
        }
    }
}
