/*
 * Asks the player at the end of each rotation whether to fall back or keep fighting, through a
 * modal confirm built by confirmFactory. OK leads to FallBack and Cancel to KeepFighting. Each
 * path shifts the comrades and commander opinion scores by the configured variations, dispatches a
 * batch of localized alerts and then invokes the matching rotation callback. The next rotation is
 * announced with the base class's simple alert.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Dialogue.Messages;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.Rotation
{
    [CreateAssetMenu(fileName = "CenturioRotationHandler", menuName = "Rlcs/Combat/RotationHandler/Centurio")]
    public class CenturioRotationHandler : RotationHandler
    {
        [SerializeField, Tooltip("Allows the player to choose if he wants to fall back or keep fighting")]
        private ModalConfirmFactory confirmFactory;
        [SerializeField]
        private string fallBackMessage;
        [SerializeField]
        private string keepFightingMessage;
        [SerializeField, Tooltip("Either gain of loss in comrades opinion based on the player choice to fallback or keep fighting")]
        private int comradesOpinionVariation;
        [SerializeField, Tooltip("Either gain of loss in commander opinion based on the player choice to fallback or keep fighting")]
        private int commanderOpinionVariation;
        [SerializeField]
        private AlteredValueTemplate alterationTemplate;

        /// <summary>
        /// Returns as soon as the modal is shown, and the outcome comes later from the player's
        /// answer. If IsConfirmStopped returns true, no modal is made and neither callback is
        /// invoked here.
        /// </summary>
        public override void PerformEndRotation(System.Action acceptRotationCallback, System.Action refuseRotationCallback, IPlayer player)
        {
            IConfirmData data = new PlainConfirmData(endRotationMessage);
            if (confirmFactory.IsConfirmStopped(data))
            {
                return;
            }
            // OK means falling back and runs the accept callback. Cancel means keep fighting and
            // runs the refuse callback.
            ConfirmInitializer initializer = new ConfirmInitializer(data)
            {
                OkAction = new UnityAction(() => FallBack(player, acceptRotationCallback)),
                CancelAction = new UnityAction(() => KeepFighting(player, refuseRotationCallback)),
            };
            confirmFactory.MakeModalConfirm(initializer);
        }
        public override void PerformNextRotation(IPlayer player)
        {
            SimpleAlertNextRotation();
        }
        private void FallBack(IPlayer player, System.Action callback)
        {
            // Falling back passes both variations negated, and keeping fighting passes them
            // unchanged. With comradesOpinionVariation = 5, falling back takes 5 from the comrades
            // score and keeping fighting adds 5.
            ApplyDecision(player, fallBackMessage, -comradesOpinionVariation, -commanderOpinionVariation);
            // The callback runs only after the scores have changed and the alerts have been
            // dispatched.
            callback.Invoke();
        }
        private void KeepFighting(IPlayer player, System.Action callback)
        {
            ApplyDecision(player, keepFightingMessage, comradesOpinionVariation, commanderOpinionVariation);
            callback.Invoke();
        }
        /// <summary>
        /// The comradesOpinionVariation parameter hides the field of the same name, so the signed
        /// argument is used. Scores are updated first. The alert list then holds, in order, the
        /// outcome text, the comrades change and the commander change.
        /// </summary>
        private void ApplyDecision(IPlayer player, string outcomeLocalizationKey, int comradesOpinionVariation, int commanderOpinionChange)
        {
            player.PlayerOpinions.Comrades.Score += comradesOpinionVariation;
            player.PlayerOpinions.Commander.Score += commanderOpinionChange;
            System.Collections.Generic.List<string> messageList = new System.Collections.Generic.List<string>();
            messageList.Add(Translator.LocalizeKey(outcomeLocalizationKey));
            messageList.Add(alterationTemplate.ComposeOpinionMessage(player.PlayerOpinions.Comrades.NameLocalizationKey, comradesOpinionVariation, Translator));
            messageList.Add(alterationTemplate.ComposeOpinionMessage(player.PlayerOpinions.Commander.NameLocalizationKey, commanderOpinionChange, Translator));
            Management.Alerts.AlertDispatcher.Dispatch(messageList);
        }
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
