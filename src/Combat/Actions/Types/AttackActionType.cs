/*
 * Defines the attack action as a Unity asset. It decides when an attack can be used, builds the
 * command that performs it, builds the UI wrapper whose preview maker offers per-body-part
 * sub-buttons and a damage toggle, and creates tooltip makers. For AI choice, WeightCommand scores
 * one command per body part of the target. Each score starts from the helper's hit chance, is
 * reduced by an estimate of armor-driven loss, and is then scaled through the normal conduct. The
 * isSoftSpotStrike flag is passed to the hit roller, cover calculation, command and preview maker,
 * so the class can be set up as either a plain attack or a soft-spot strike.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types
{
    [CreateAssetMenu(fileName = "AttackActionType", menuName = "Rlcs/Combat/ActionTypes/Attack")]
    public class AttackActionType : ActionType
    {
        /// <summary>
        /// When true, WeightCommand skips body parts that have no armor cover, or whose cover
        /// ArmorRealCover does not lower.
        /// </summary>
        [SerializeField]
        private bool isSoftSpotStrike = false;
        /// <summary>
        /// Localization keys that are only read by the two GetLocalized*Title methods below, which
        /// pass them to the localizer.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private string hitEstimateTitle = null;
        [SerializeField]
        private string armorEstimateTitle = null;
        [SerializeField]
        private AttackActionHelper helper = null;
        [SerializeField, Tooltip("Tooltip data for the main attack action")]
        private SimpleTooltipData tooltipData = null;
        [SerializeField, Tooltip("Tooltip data for the body part aimed specific attack subaction")]
        private TwoChecksActionTooltipData bpAimedTooltipData = null;
        [Space(10)]
        [SerializeField, Tooltip("Prefab for the button used to toggle damage display")]
        private ToggleDamageButton toggleDamagePrefab = null;
        [Space(10)]
        [SerializeField]
        private AttackMessageContainer attackMessageContainer = null;
        [Space(10)]
        [SerializeField]
        private Hotkey attackHotkey = null;

        public AttackActionHelper Helper => helper;

        /// <summary>
        /// A target is required. In Normal combat anyone may attack; in any other combat type, only
        /// a performer whose fighter is a phalanx may attack.
        /// </summary>
        public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo)
        {
            return actionAim.Target != null && (contextInfo.CombatType == CombatType.Normal || actionAim.Performer.Fighter.IsPhalanx);
        }

        /// <summary>
        /// The body part comes from aim.BpTarget. WeightCommand always fills it, but player-built
        /// aims carry whatever value was set on them.
        /// </summary>
        public IActionCommand MakeCommand(ActionAim actionAim)
        {
            return new AttackActionCommand(helper, attackMessageContainer, actionAim.Performer, actionAim.Target, actionAim.BpTarget)
            {
                IsSoftSpotStrike = isSoftSpotStrike
            };
        }

        /// <summary>
        /// The sub-action button producer draws into the parent's detailed choice and tooltip
        /// containers, so per-body-part choices appear there rather than beside the main button.
        /// </summary>
        public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab, ActionEstimate estimatePrefab)
        {
            var previewMaker = new AttackPreviewMaker(this, btnPrefab, estimatePrefab, toggleDamagePrefab, new SubActionButtonProducer(parent.DetailedChoiceContainer, parent.CombatTooltipContainer))
            {
                IsSoftSpotStrike = isSoftSpotStrike
            };
            return new ActionWithSubUIWrapper(this, parent, btnPrefab, attackHotkey, previewMaker);
        }

        public override ICombatTooltipMaker MakeTooltipMaker()
        {
            return new SimpleTooltipMaker(DescriptionLocKey, tooltipData);
        }

        /// <summary>
        /// Builds the tooltip for the sub-action aimed at one body part type, using the separate
        /// two-check tooltip data.
        /// </summary>
        public ICombatTooltipMaker MakeTooltipMaker(BodyPartType bp)
        {
            return new AttackSubActionTooltipMaker(DescriptionLocKey, bp, bpAimedTooltipData);
        }

        public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings)
        {
            var weightedCommands = new List<WeightedCommand>();
            var enemy = aim.Target;
            // With no target, the list stays empty and the AI gets no attack option.
            if (enemy != null)
            {
                var conduct = aiSettings.NormalConduct;
                var bodyParts = enemy.Body.Parts;
                foreach (var bp in bodyParts)
                {
                    var hitRoller = helper.MakeHitRoller(aim.Performer, enemy, bp, isSoftSpotStrike);
                    var armor = helper.GetCoveringArmor(enemy, bp);
                    // A soft-spot strike is meant to bypass armor, so an unarmored part (total
                    // cover 0) is not scored for it.
                    if (isSoftSpotStrike && armor.TotalCover == 0f)
                    {
                        continue;
                    }
                    var cover = helper.ArmorRealCover(aim.Performer, armor, isSoftSpotStrike);
                    // If the real cover after the soft-spot rule still equals the full cover, the
                    // strike would not lower it, so the part is skipped.
                    if (isSoftSpotStrike && Mathf.Approximately(armor.TotalCover, cover))
                    {
                        continue;
                    }
                    // This stays 0 when cover is 0, so an unarmored part keeps its full hit
                    // chance.
                    var critDamageLoss = 0f;
                    if (cover > 0f)
                    {
                        var weapon = aim.Performer.Inventory.Weapon.HeldWeapon;
                        var hitArmor = armor.SelectHitArmor();
                        // Both ratios are clamped to 1 below, and cover is divided by 100. For
                        // example, cover 50, antiArmorUse 2 (clamped to 1) and
                        // damageReductionChance 0.5 give a factor of 50 × 1 × 0.5 / 100 = 0.25.
                        // With MaxArmorReduction 0.8, critDamageLoss becomes 0.2.
                        var antiArmorUse = (float)hitArmor.AntiArmorResistance / weapon.AntiArmor;
                        var damageReductionChance = (float)hitArmor.DamageProtection / weapon.MaxDamage;
                        var antiCritFactor = cover * Mathf.Min(1f, antiArmorUse) * Mathf.Min(1f, damageReductionChance) / 100f;
                        critDamageLoss = aiSettings.ArmorConduct.MaxArmorReduction * antiCritFactor;
                    }
                    var hitChance = hitRoller.Chance;
                    // This equals hitChance × (1 − critDamageLoss). For example, 0.6 with a loss
                    // of 0.2 gives 0.48.
                    var finalChance = hitChance - hitChance * critDamageLoss;
                    // The conduct coefficient is looked up from the already reduced chance, so the
                    // order of these two steps matters.
                    finalChance *= conduct.GetCoefficient(finalChance);
                    conduct.AdjustByDamageMultiplier(ref finalChance, bp.DamageMultiplier);
                    // Each command gets a fresh aim holding only the performer, the target and
                    // this body part.
                    weightedCommands.Add(new WeightedCommand(finalChance, MakeCommand(new ActionAim(aim.Performer)
                    {
                        Target = enemy,
                        BpTarget = bp
                    })));
                }
            }
            return weightedCommands;
        }

        public string GetLocalizedHitEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(hitEstimateTitle);
        }

        public string GetLocalizedArmorEstimateTitle(ILocalizer localizer)
        {
            return localizer.LocalizeKey(armorEstimateTitle);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
