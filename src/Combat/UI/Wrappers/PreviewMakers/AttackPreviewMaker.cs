/*
 * Builds attack choices for one target, one button per selectable body part. Each button gets the
 * body part's hotkey, localized name and tooltip, a command aimed at that part, and two estimates:
 * hit chance and the share of the strike not stopped by covering armor. The buttons, keyed by body
 * part, are then handed to a damage toggle button. IsSoftSpotStrike changes both the hit roll and
 * the armor cover used for later previews.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Interface.Localization;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    public class AttackPreviewMaker : IPreviewMaker
    {
        private AttackActionType actionType;
        private AttackActionHelper helper;
        private IActionButtonProducer subActionButtonProducer;

        private ActionEstimate estimatePrefab;
        private ActionButton btnPrefab;
        private ToggleDamageButton toggleDamagePrefab;

        private bool isSoftSpotStrike;

        public AttackPreviewMaker(AttackActionType actionType, ActionButton btnPrefab, ActionEstimate estimatePrefab, 
                                    ToggleDamageButton toggleDamagePrefab, IActionButtonProducer subActionButtonProducer)
        {
            this.actionType = actionType;
            this.btnPrefab = btnPrefab;
            this.toggleDamagePrefab = toggleDamagePrefab;
            this.estimatePrefab = estimatePrefab;
            this.subActionButtonProducer = subActionButtonProducer;
            helper = actionType.Helper;

            // Previews are ordinary strikes until a caller sets the property.
            IsSoftSpotStrike = false;
        }

        public bool IsSoftSpotStrike 
        { 
            get { return isSoftSpotStrike; } 
            set { isSoftSpotStrike = value; }
        }

        public void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator)
        {
            // Target must be non-null, since its body is read below.
            var target = aim.Target;

            var toggleDmg = subActionButtonProducer.ProduceToggleDmgButton(toggleDamagePrefab);

            // Each body part type may appear once; Dictionary.Add throws on a repeated type.
            var association = new Dictionary<Characters.Anatomy.BodyPartType, ActionButton>();
            
            foreach (var bp in target.Body.PartsForSelection)
            {
                // A fresh aim per body part keeps the performer and target but fixes the part, so
                // each button's command strikes only its own part.
                ActionAim subaim = new ActionAim(aim.Performer)
                {
                    Target = target,
                    BpTarget = bp
                };

                var button = subActionButtonProducer.ProduceActionButton(btnPrefab,
                                                                bp.BodyPartHotkey,
                                                                bp.GetLocalizedBodyPartName(translator),
                                                                actionType.MakeTooltipMaker(bp));

                var estimateHitProb = button.AddTextEstimate(estimatePrefab, actionType.GetLocalizedHitEstimateTitle(translator),
                                                            false);

                var estimateArmorCover = button.AddTextEstimate(estimatePrefab, actionType.GetLocalizedArmorEstimateTitle(translator),
                                                            false);
                button.SetAction(ActionMakerFunc(actionType.MakeCommand(subaim)));

                HitRoller hitroller = helper.MakeHitRoller(aim.Performer, target, bp, IsSoftSpotStrike);
                estimateHitProb.SetEstimate(hitroller.Chance);
                CoveringArmor armor = helper.GetCoveringArmor(target, bp);                

                float realCover = helper.ArmorNormalizedRealCover(aim.Performer, armor, isSoftSpotStrike);
                // Shows the uncovered share: a normalized real cover of 0.3 displays 0.7.
                estimateArmorCover.SetEstimate(1 - realCover);

                association.Add(bp, button);                
            }

            // Called after all buttons exist so the toggle receives the full mapping.
            toggleDmg.InitAssociation(association);
        }
    }
}
