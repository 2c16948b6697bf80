/*
 * Runs rotations that may trigger a random rally by the player. Before combat, the next-rotation
 * logic runs at once if any rotations remain. On each next rotation, Random.RollOneToN is rolled
 * with rallyRarity, and if it succeeds a non-combat check decides whether the rally works. Success
 * adds the superior and commander variations and failure subtracts them. A batch of alerts
 * follows, and the simple next-rotation alert always comes after it. Ending a rotation uses the
 * simple end alert with the accept callback only.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Rotation
{
    [CreateAssetMenu(fileName = "OptioRotationHandler", menuName = "Rlcs/Combat/RotationHandler/Optio")]
    public class OptioRotationHandler : RotationHandler
    {
        [SerializeField, Tooltip("Used to check if the rally attempt succeeds")]
        private NonCombatChecker checker;
        [Space(10), SerializeField, Tooltip("Message shown when the rally attempt of the Optio fails")]
        private string rallyFailedMessage;
        [SerializeField, Tooltip("Message shown when the rally attempt of the Optio succeeds")]
        private string rallySuccessfulMessage;
        /// <summary>
        /// The inspector keeps this between 30 and 60. It is passed as the difficulty to both
        /// CheckProbability and Check.
        /// </summary>
        [SerializeField, Tooltip("Difficulty of the rally check"), Range(30, 60)]
        private int rallyDifficulty;
        /// <summary>
        /// The inspector keeps this between 2 and 20. It is the argument to RollOneToN.
        /// </summary>
        [SerializeField, Tooltip("How ofter the rally attempt happens. The higher, the rarer"), Range(2, 20)]
        private int rallyRarity;
        [SerializeField, Tooltip("Either gain of loss in superior opinion based on the rally success or failure")]
        private int superiorOpinionVariation;
        [SerializeField, Tooltip("Either gain of loss in commander opinion based on the rally success or failure")]
        private int commanderOpinionVariation;
        [SerializeField, Tooltip("Needed for the opinion change messages")]
        private AlteredValueTemplate alterationTemplate;
        public override void PerformBeforeCombatStart(int combatRotations, IPlayer player)
        {
            // With zero rotations no rally roll or next-rotation alert happens before combat.
            if (combatRotations > 0)
            {
                PerformNextRotation(player);
            }
        }
        public override void PerformEndRotation(System.Action acceptRotationCallback, System.Action refuseRotationCallback, IPlayer player)
        {
            SimpleAlertEndRotation(acceptRotationCallback);
        }
        public override void PerformNextRotation(IPlayer player)
        {
            if (IsRallyRequired())
            {
                AttemptRally(player);
            }
            // Runs whether or not a rally was attempted, so any rally alerts are dispatched before
            // this one.
            SimpleAlertNextRotation();
        }
        private bool IsRallyRequired()
        {
            Debug.Log($"Rally rarity: {rallyRarity}");
            return Random.RollOneToN(rallyRarity);
        }
        private void AttemptRally(IPlayer player)
        {
            Characters.Attributes.IAttributeSet attributes = player.Attributes;
            // Charisma counts twice and Awareness once. For example, Charisma 50 and Awareness 20
            // give (100 + 20) / 3 = 40.
            float score = (attributes.Charisma * 2 + attributes.Awareness) / 3;
            // Only logs the probability. The outcome comes from the separate Check call, which
            // draws from Random.
            Debug.Log($"Rally success chance: {checker.CheckProbability(score, rallyDifficulty, player.Stats)}");

            if (checker.Check(score, rallyDifficulty, player.Stats, Random))
            {
                ApplyRallyResult(player, rallySuccessfulMessage, superiorOpinionVariation, commanderOpinionVariation);
            }
            else
            {
                // Failure applies the same magnitudes with the opposite sign.
                ApplyRallyResult(player, rallyFailedMessage, -superiorOpinionVariation, -commanderOpinionVariation);
            }
        }
        /// <summary>
        /// Same pattern as the other rotation handlers: update the superior and commander scores,
        /// then dispatch the outcome text followed by the two opinion-change lines.
        /// </summary>
        private void ApplyRallyResult(IPlayer player, string outcomeLocalizationKey, int superiorOpinionChange, int commanderOpinionChange)
        {
            player.PlayerOpinions.Superior.Score += superiorOpinionChange;
            player.PlayerOpinions.Commander.Score += commanderOpinionChange;
            System.Collections.Generic.List<string> messageList = new System.Collections.Generic.List<string>();
            messageList.Add(Translator.LocalizeKey(outcomeLocalizationKey));
            messageList.Add(alterationTemplate.ComposeOpinionMessage(player.PlayerOpinions.Superior.NameLocalizationKey, superiorOpinionChange, Translator));
            messageList.Add(alterationTemplate.ComposeOpinionMessage(player.PlayerOpinions.Commander.NameLocalizationKey, commanderOpinionChange, Translator));
            Management.Alerts.AlertDispatcher.Dispatch(messageList);
        }
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
