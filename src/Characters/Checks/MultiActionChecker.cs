/*
 * Decides per action whether a character gains an extra action or loses one, using Quickness
 * checks from an InCombatChecker against difficulties in the body's IMultiActionSetup. Its state
 * lives on the character's IFighter. MultiAttacksInRound allows at most one extra action before it
 * resets, and ConsecutiveMissedActions both lowers the next miss difficulty and limits a missing
 * streak. The chance methods report the same probabilities without rolling. The message methods
 * localize the configured keys and fill in the performer name.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Checks
{
    public class MultiActionChecker : ScriptableObject, IMultiActionChecker
    {
        [SerializeField]
        private InCombatChecker checker;

        [SerializeField, Tooltip("Max number of consecutive missed actions, even when Stance is full")]
        private int missedActionLimit;

        [SerializeField]
        private string multiActionSuccessfulMessage;
        [SerializeField]
        private string missedActionMessage;
        [SerializeField]
        private string performerNamePlaceholder;

        public bool AttemptMultiAction(ICharacter character, IRandom random)
        {
            IMultiActionSetup multiActionSetup = character.Body.MultiActionSetup;
            // Rolls only while no extra action has been granted. After a success the counter is 1,
            // so the next call fails and resets it to 0, and the call after that may roll again.
            if (character.Fighter.MultiAttacksInRound == 0)
            {
                // The logged probability is computed separately from the roll below, so removing
                // this line does not change outcomes.
                Debug.Log("Multi action chance: " + checker.CheckProbability(character.Attributes.Quickness, multiActionSetup.QuicknessSecondDifficulty, character.Stats));

                if (checker.Check(character.Attributes.Quickness, multiActionSetup.QuicknessSecondDifficulty, character.Stats, random))
                {
                    Debug.Log("Multi action succeeded");
                    character.Fighter.MultiAttacksInRound++;
                    return true;
                }
            }

            Debug.Log("Multi action failed");
            character.Fighter.MultiAttacksInRound = 0;
            return false;
        }

        public bool MissesAction(ICharacter character, IRandom random, bool inMultiAction)
        {
            // During a multi action no miss is rolled and the streak counter is left untouched.
            if (inMultiAction)
            {
                return false;
            }

            IFighter fighter = character.Fighter;
            IMultiActionSetup multiActionSetup = character.Body.MultiActionSetup;

            // A miss is rolled when stance is below cap and the streak is under missedActionLimit,
            // or when there is no streak yet. At full stance at most one miss in a row is
            // possible; otherwise the streak stops at missedActionLimit, or at 1 if the limit is
            // 0.
            if ((!character.Stats.IsAtCapStance() && fighter.ConsecutiveMissedActions < missedActionLimit) || fighter.ConsecutiveMissedActions == 0)
            {
                // This way for every failure, the difficulty of the next check decreases. So there's a high chance of success for the next check, meaning that the fighter shouldn't be able to complete a long string of missed actions
                int diffDecrease = fighter.ConsecutiveMissedActions * multiActionSetup.LessenedDifficultyDecrease;
                // Example: miss difficulty 20, LessenedDifficultyDecrease 3 and two misses so far
                // make this a check against 14.
                Debug.Log("Missing action chance: " + (1 - checker.CheckProbability(character.Attributes.Quickness, multiActionSetup.QuicknessMissActionDifficulty - diffDecrease, character.Stats)));
                if (!checker.Check(character.Attributes.Quickness, multiActionSetup.QuicknessMissActionDifficulty - diffDecrease, character.Stats, random))
                {
                    Debug.Log("Action missed");
                    fighter.ConsecutiveMissedActions++;
                    return true;
                }
            }

            // Reached on a passed check or when no roll is allowed, so hitting the limit also
            // clears the streak for the next action.
            fighter.ConsecutiveMissedActions = 0;
            return false;
        }

        public float SecondActionChance(ICharacter character)
        {
            IMultiActionSetup multiActionSetup = character.Body.MultiActionSetup;
            return checker.CheckProbability(character.Attributes.Quickness, multiActionSetup.QuicknessSecondDifficulty, character.Stats);
        }

        public float MissesActionChance(ICharacter character)
        {
            IMultiActionSetup multiActionSetup = character.Body.MultiActionSetup;
            // Uses the base miss difficulty without the streak decrease, so it matches only the
            // first miss of a streak.
            return 1 - checker.CheckProbability(character.Attributes.Quickness, multiActionSetup.QuicknessMissActionDifficulty, character.Stats);
        }

        public string GetLocalizedSuccessfulMessage(string performerName, ILocalizer translator)
        {
            string localizedMsg = translator.LocalizeKey(multiActionSuccessfulMessage);
            // Replaces performerNamePlaceholder in the localized text with the given name; the
            // missed message below works the same way.
            return translator.SetParam(localizedMsg, performerNamePlaceholder, performerName);
        }

        public string GetLocalizedMissedMessage(string performerName, ILocalizer translator)
        {
            string localizedMsg = translator.LocalizeKey(missedActionMessage);
            return translator.SetParam(localizedMsg, performerNamePlaceholder, performerName);
        }

        private void OnValidate()
        {
        }
    }
}
