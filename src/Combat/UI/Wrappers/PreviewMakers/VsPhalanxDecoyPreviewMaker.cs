/*
 * Wires the decoy against a phalanx to its button with three estimates: overall success, hit
 * chance and opposed-check chance. The constructor adds the overall estimate with false as its
 * last argument and the other two with true. MakePreview binds the button first. It then fills the
 * hit and check estimates from two rollers built for the aim's performer and target. The overall
 * figure is the product of the two.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class VsPhalanxDecoyPreviewMaker : IPreviewMaker
    {
        private VsPhalanxDecoyActionType actionType;
        private VsPhalanxDecoyActionHelper helper;

        private ActionButton decoyActionButton;

        private ActionEstimate overallProbEstimate;
        private ActionEstimate hitProbEstimate;
        private ActionEstimate checkProbEstimate;

        public VsPhalanxDecoyPreviewMaker(VsPhalanxDecoyActionType actionType, ActionButton concreteActionButton, ActionEstimate estimatePrefab)
        {
            this.actionType = actionType;
            decoyActionButton = concreteActionButton;

            ILocalizer translator = TranslationLocator.Translator;

            // Widgets are added in this order (overall, hit, check); the differing last argument
            // is passed through to AddTextEstimate.
            overallProbEstimate = decoyActionButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedOverallEstimateTitle(translator), false);
            hitProbEstimate = decoyActionButton.AddTextEstimate(estimatePrefab,
                actionType.GetLocalizedHitEstimateTitle(translator), true);
            checkProbEstimate = decoyActionButton.AddTextEstimate(estimatePrefab, 
                actionType.GetLocalizedCheckEstimateTitle(translator), true);

            // The helper is fetched after the widgets are built; nothing in the constructor
            // depends on it.
            helper = actionType.Helper;
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // The button is bound before any estimate is computed; the command is made only from
            // the aim.
            decoyActionButton.SetAction(ActionMakerFunc(actionType.MakeCommand(aim)));

            Actions.Helpers.Shared.HitRoller hitRoller = helper.MakeHitRoller(aim.Performer, aim.Target);

            hitProbEstimate.SetEstimate(hitRoller.Chance);

            Actions.Helpers.Shared.OpposedCheckRoller opposedCheckRoller = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target);

            checkProbEstimate.SetEstimate(opposedCheckRoller.Chance);

            // Treats success as needing both the hit and the check, multiplying their chances. For
            // example, a 0.6 hit and a 0.5 check show 0.3 overall.
            overallProbEstimate.SetEstimate(hitRoller.Chance * opposedCheckRoller.Chance);
        }
    }
}
