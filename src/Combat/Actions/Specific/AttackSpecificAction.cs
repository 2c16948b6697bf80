/*
 * Resolves one aimed attack by an attacker on a chosen body part of the defender and packages the
 * result as an ActionOutcome of opening message, result message, applier and depictor. Act builds
 * a hit roller from the helper. On a hit it computes base damage, the armor's real cover on that
 * part, an armor-bypass attempt, flat protection, an optional graze reduction and the final
 * damage. It packs these into one AttackSuccessfulData. On a miss it records the attacker's stance
 * loss and fatigue in AttackFailedData instead.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Equipment.Utils;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class AttackSpecificAction : ISpecificAction
    {
        private AttackActionHelper helper;
        private IAttackMessageContainer attackMessageContainer;
        private ICharacter defender;
        private BodyPartType bpTarget;
        /// <summary>
        /// Set to false by the constructor. Callers change it through IsSoftSpotStrike before
        /// calling Act, because Act reads the flag when it builds the hit roller and again when it
        /// computes the armor's real cover.
        /// </summary>
        private bool softSpotStrike;

        public AttackSpecificAction(
            AttackActionHelper helper, IAttackMessageContainer attackMessageContainer,
            ICharacter defender, BodyPartType bpTarget) 
        {
            this.helper = helper;
            this.attackMessageContainer = attackMessageContainer;
            this.defender = defender;
            this.bpTarget = bpTarget;
            this.softSpotStrike = false;
        }

        public bool IsSoftSpotStrike {
            get =>  softSpotStrike;
            set => softSpotStrike = value;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            // The soft-spot flag reaches both this roller and ArmorRealCover below, so setting it
            // affects the roll as well as how much of the armor counts.
            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender, bpTarget, IsSoftSpotStrike);

            // Built before the roll, so the opening message is the same whether the attack hits or
            // misses.
            IMessageWrapper openMsgWrapper =
                    new AimedOpeningMessageWrapper(attacker, defender, bpTarget, attackMessageContainer.Opening);
            IMessageWrapper actionMsgWrapper;
            IOutcomeApplier actionApplier;
            IOutcomeDepictor actionDepictor;

            if (hitRoller.Roll()) {
                // The attack was a success!
                IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;

                int baseDamage = helper.GetBaseDamage(attacker);

                CoveringArmor armorWornOnPart = helper.GetCoveringArmor(defender, bpTarget);
                // Real cover depends on the attacker and the soft-spot flag as well as the armor,
                // and it feeds the bypass attempt. A bypass sets protection to zero. Otherwise
                // protection comes from the held weapon measured against the armor piece the
                // bypass data says was hit.
                float targetrealCover = helper.ArmorRealCover(attacker, armorWornOnPart, IsSoftSpotStrike);

                // Determine if attacker can bypass armor
                ArmorBypassData armorBypass =
                        helper.AttemptArmorBypass(targetrealCover, armorWornOnPart);

                // The flat amount of damage blocked by worn armor (if any)
                int damageProtection = armorBypass.Bypassed
                    ? 0
                    : DamageProtectionCalculator.CalculateDamageProtection(attackerWeapon,
                            armorBypass.ArmorHit);

                // Receives the hitRoller after it has already been rolled, so this check must stay
                // after Roll.
                bool isGrazed = helper.IsGrazed(hitRoller, attacker, defender);

                CombatMessageTemplate msgTemplate = attackMessageContainer.Success;
                // A graze lowers base damage before protection is subtracted and swaps in the
                // grazed template. The armor template passed to the wrapper stays the same.
                if (isGrazed) {
                    baseDamage = helper.GrazedDamage(baseDamage);
                    msgTemplate = attackMessageContainer.Grazed;
                }

                // Combines the possibly grazed base damage, the flat protection and the target
                // part. The effective damage and reduction it returns are what every outcome part
                // reports.
                ArmorReducedDamage reducedDamageData = helper.FinalDamage(baseDamage, damageProtection, bpTarget);

                // One data object is shared by the message wrapper, applier and depictor, so the
                // text, the state change and the depiction all use the same numbers.
                AttackSuccessfulData data =
                    new AttackSuccessfulData(attacker, defender, bpTarget, armorBypass,
                        reducedDamageData.EffectiveDamage, reducedDamageData.EffectiveReduction,
                        helper.GetFatigueCost(), isGrazed);

                actionMsgWrapper = new AttackSuccessfulMessageWrapper(msgTemplate, attackMessageContainer.Armor, data);
                actionApplier = new AttackSuccessfulOutcomeApplier(data);
                actionDepictor = new AttackSuccessfulOutcomeDepictor(data, helper.AttackSounds);
            } else {
                // A miss computes no damage or armor. The attacker loses stance and still pays the
                // fatigue cost.
                float attackerStanceLoss = helper.GetAttackerStanceLoss();

                AttackFailedData data =
                    new AttackFailedData(attacker, defender, bpTarget, attackerStanceLoss, helper.GetFatigueCost());

                actionMsgWrapper = new AttackFailedMessageWrapper(attackMessageContainer.Failure, data);
                actionApplier = new AttackFailedOutcomeApplier(data);
                actionDepictor = new AttackFailedOutcomeDepictor(data, helper.AttackSounds);
            }

            return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
        }
    }
}
