/*
 * Builds one button per feint sub-action, each with its hotkey, localized description and tooltip,
 * a command for that sub-action, and three estimates. The hit and opposed-check chances come from
 * the feint helper working with the sub-action's own helper, and the overall estimate is their
 * product. The sub-actions' tooltips use the feint's description key.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class FeintPreviewMaker : IPreviewMaker
    {
        private FeintActionType actionType;
        private FeintActionHelper helper;
        private IActionButtonProducer subActionButtonProducer;

        private ActionEstimate estimatePrefab;
        private ActionButton btnPrefab;

        public FeintPreviewMaker(FeintActionType actionType, ActionButton btnPrefab, ActionEstimate estimatePrefab, IActionButtonProducer subActionButtonProducer)
        {
            this.actionType = actionType;
            this.btnPrefab = btnPrefab;            
            this.estimatePrefab = estimatePrefab;
            this.subActionButtonProducer = subActionButtonProducer;
            helper = actionType.Helper;
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {            
            foreach (var subaction in actionType.SubActions)
            {
                var button = subActionButtonProducer.ProduceActionButton(btnPrefab,
                                                                        subaction.SubActionHotkey,
                                                                        subaction.GetLocalizedDescription(translator),
                                                                        subaction.MakeTooltipMaker(actionType.DescriptionLocKey));

                var estimateFeintOverall = button.AddTextEstimate(estimatePrefab, 
                                                            actionType.GetLocalizedOverallEstimateTitle(translator),
                                                            false);
                var estimateFeintHit = button.AddTextEstimate(estimatePrefab, 
                                                            actionType.GetLocalizedHitEstimateTitle(translator),
                                                            true);
                var estimateFeintCheck = button.AddTextEstimate(estimatePrefab, 
                                                            actionType.GetLocalizedCheckEstimateTitle(translator),
                                                            true);
                // Each button's command carries its own sub-action along with the shared aim.
                button.SetAction(ActionMakerFunc(actionType.MakeCommand(aim, subaction)));

                // Both rollers are built fresh for each sub-action, so each button shows chances
                // for that sub-action alone.
                HitRoller hitroller = helper.MakeHitRoller(aim.Performer, aim.Target, subaction.Helper);
                estimateFeintHit.SetEstimate(hitroller.Chance);

                OpposedCheckRoller opposedCheck = helper.MakeOpposedCheckRoller(aim.Performer, aim.Target, subaction.Helper);
                estimateFeintCheck.SetEstimate(opposedCheck.Chance);

                // Treats the two rolls as independent: 0.8 to hit and 0.5 on the check give 0.4
                // overall.
                estimateFeintOverall.SetEstimate(hitroller.Chance*opposedCheck.Chance);                                
            }


        }
    }
}
