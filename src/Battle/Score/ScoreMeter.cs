/*
 * Tracks a battle's score and, once the battle ends, turns it into rewards for the player. It
 * keeps two totals: score counts every increment, while credits counts only the increments that
 * are not hidden. ProcessAfterBattle then runs a chain of steps: the basic skill increase, the
 * bonus skill increase when the score goal is met, and the best decoration earned by credits. Each
 * step starts the next from the callback of its alert or feedback, and Fullfilled is raised when
 * the chain ends. InitScoreMeter must be called before that chain, and the meter registers itself
 * with the player while it exists.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Training;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Management.Persistence.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Battle.Score {
    public class ScoreMeter : MonoBehaviour {
        [SerializeField]
        [Tooltip("Localization key for the text displayed when receiving the basic skill increase after a battle.")]
        private string basicSkillIncreaseText = null;

        [SerializeField]
        [Tooltip("Localization key for the text displayed when receiving the bonus skill increase after a battle.")]
        private string bonusSkillIncreaseText = null;

        [SerializeField]
        [Tooltip("Skill increase messages producer")]
        private SkillIncreaseMessage skillIncreaseMessage = null;

        [SerializeField]
        [Tooltip("Used to select the best armilla for the current player rank")]
        private ArmillaConcession armillaConcession = null;

        private int basicSkillIncrease;
        private Goals.SkillBonusGoal skillBonusGoal;
        private IEnumerable<Goals.DecorationGoal> decorationGoals;

        private int currentScore;
        private int credits;

        public event EventHandler Fullfilled;

        /// <summary>
        /// Example: AddScore(5, false) followed by AddScore(3, true) leaves a score of 8 and
        /// credits of 5. The bonus goal reads the score, and decorations read the credits.
        /// </summary>
        public void AddScore(int increment, bool isHidden) {
            currentScore += increment;
            if (!isHidden) {
                credits += increment;
            }
        }

        public void InitScoreMeter(int basicSkillIncrease, Goals.SkillBonusGoal skillBonusGoal, IEnumerable<Goals.DecorationGoal> decorationGoals) {
            this.basicSkillIncrease = basicSkillIncrease;
            this.skillBonusGoal = skillBonusGoal;
            this.decorationGoals = decorationGoals;
        }

        public string BasicIncreaseLocalized(ILocalizer translator) {
            return translator.LocalizeKey(basicSkillIncreaseText);
        }

        public string BonusIncreaseLocalized(ILocalizer translator) {
            return translator.LocalizeKey(bonusSkillIncreaseText);
        }

        public void ProcessAfterBattle(IPlayer player, IDecorationFeedback decorationFeedback, ILocalizer translator) {
            // The callbacks are built back to front, so each step receives the next one as its
            // continuation: basic, then bonus, then decorations.
            UnityAction processDecorationsCallback = () => ProcessDecorations(player, decorationFeedback, translator);
            UnityAction incSkillCallback = () => ProcessBonusSkillIncrease(player, translator, processDecorationsCallback);
            ProcessBasicSkillIncrease(player, translator, incSkillCallback);
        }

        public SavedScoreMeter GetSaveData() {
            return new SavedScoreMeter(currentScore, credits);
        }

        public void LoadData(SavedScoreMeter savedScoreMeter) {
            // A null save keeps the current totals, which Awake set to zero.
            if (savedScoreMeter != null) {
                currentScore = savedScoreMeter.Score;
                credits = savedScoreMeter.Credits;
            }
        }

        #region Callbacks
        private void Awake() {
            currentScore = 0;
            credits = 0;
            // PlayerLocator must already hold a player when this component wakes; OnDestroy undoes
            // the registration.
            PlayerLocator.GetPlayer().RegisterScoreMeter(this);
        }

        private void OnDestroy() {
            PlayerLocator.GetPlayer().ClearScoreMeter();
        }
        #endregion Callbacks

        private void ProcessBasicSkillIncrease(IPlayer player, ILocalizer translator, UnityAction onFinishCallback) {
            // A zero or negative increase shows no alert and goes straight to the next step.
            if (basicSkillIncrease > 0) {
                IncreaseSkillAndProduceFeedback(basicSkillIncreaseText, basicSkillIncrease, player, translator, onFinishCallback);
            }
            else {
                onFinishCallback.Invoke();
            }
        }

        private void ProcessBonusSkillIncrease(IPlayer player, ILocalizer translator, UnityAction onFinishCallback) {
            Debug.Log("Current score for this battle: " + currentScore);
            // Example: with ScoreGoal 50 and SkillBonus 2, a score of 50 grants +2. A score of 49
            // or a SkillBonus of 0 skips to the next step.
            if (skillBonusGoal.SkillBonus > 0 &&
                currentScore >= skillBonusGoal.ScoreGoal) {
                IncreaseSkillAndProduceFeedback(bonusSkillIncreaseText, skillBonusGoal.SkillBonus, player, translator, onFinishCallback);
            }
            else {
                onFinishCallback.Invoke();
            }
        }

        private void ProcessDecorations(IPlayer player, IDecorationFeedback decorationFeedback, ILocalizer translator) {
            // Keeps the goals whose threshold is within credits and takes the highest. If no goal
            // is met, or there are no goals, the result is null and processing ends directly.
            var bestDecorationGoal = decorationGoals
                .Where(d => d.CreditsGoal <= credits)
                .OrderByDescending(s => s.CreditsGoal)
                .FirstOrDefault();

            if (bestDecorationGoal != null) {
                // The decoration assigned, and its Reason, are whatever PickArmilla returns from
                // the player's rank and the goal's decoration.
                var decoration = armillaConcession.PickArmilla(player.Rank.CurrentRank, bestDecorationGoal.Decoration);
                var assigner = new DecorationAssigner(decorationFeedback);
                assigner.AssignDecoration(player, decoration, decoration.Reason, () => EndOfProcessing());
            }
            else {
                EndOfProcessing();
            }
        }

        private void IncreaseSkillAndProduceFeedback(string headerLocKey, int increase, IPlayer player, ILocalizer translator, UnityAction onFinishCallback) {
            // Skills change before the alert appears, and short sword, shield and javelin all
            // receive the same increase.
            player.Skills.ShortSword += increase;
            player.Skills.Shield += increase;
            player.Skills.Javelin += increase;

            List<string> messages = new List<string>();
            messages.Add(translator.LocalizeKey(headerLocKey));
            messages.Add(skillIncreaseMessage.ComposeMessageShortSword(increase, translator));
            messages.Add(skillIncreaseMessage.ComposeMessageShield(increase, translator));
            messages.Add(skillIncreaseMessage.ComposeMessageJavelin(increase, translator));

            // A zero force time leaves Continue usable at once. onFinishCallback is handed over
            // with the messages as the next step of the chain.
            AlertDispatcher.Dispatch(messages, onFinishCallback, 0f);
        }

        private void EndOfProcessing() {
            // Raised with null event arguments as the last step of the chain.
            Fullfilled?.Invoke(this, null);
        }

        private void OnValidate() {
        }
    }

}
