/*
 * Resolves a thrown javelin against one defender. A throw that is off target, or that misses
 * without breaking a shield, goes through UtterMissOutcome, which also asks the helper whether
 * some defender approaches the thrower. A hit picks the struck body part and attempts an armor
 * bypass. A bypass allows a critical hit unless the hit is grazed, and no bypass applies flat
 * protection instead. A miss for which IsShieldBroken holds builds a separate shield-lost outcome.
 * The fatigue cost is read once and shared by every result.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Equipment.Utils;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class ThrowSpecificAction : ISpecificAction
    {
        private ThrowActionHelper helper;
        private IThrowActionMessageContainer messageContainer;
        private ICharacter defender;

        public ThrowSpecificAction(
            ThrowActionHelper helper, IThrowActionMessageContainer messageContainer, 
            ICharacter defender) 
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            IMessageWrapper openMsgWrapper =
                    new UnaimedOpeningMessageWrapper(attacker, defender, messageContainer.Opening);

            // Read once before any roll, so the same cost goes into whichever outcome is returned,
            // including the early off-target return.
            int fatigueCost = helper.GetFatigueCost();

            // Checked before the hit roller is built, so an off-target throw never rolls to hit.
            if (!helper.ThrowOnTarget(attacker)) {
                // Throw missed by being out of line
                return UtterMissOutcome(attacker, openMsgWrapper, fatigueCost);
            }

            HitRoller hitRoller = helper.MakeHitRoller(attacker, defender);

            if (hitRoller.Roll()) {
                // The attack was a success!
                Equipment.Weapons.IWeapon attackerJavelin = attacker.Inventory.Javelin.CarriedJavelin;

                int baseDamage = helper.GetBaseDamage(attackerJavelin, attacker);

                // The helper chooses the struck part after the hit instead of the attacker aiming
                // at it. The bypass attempt then uses the armor's TotalCover directly, with no
                // real-cover step like the melee attack's.
                BodyPartType bpTarget = helper.SelectHitBodyPart(defender, attacker);
                Equipment.Armors.Cover.CoveringArmor armorWornOnPart = helper.GetCoveringArmor(defender, bpTarget);
                ArmorBypassData armorBypass =
                    helper.AttemptArmorBypass(armorWornOnPart.TotalCover, armorWornOnPart);

                // The flat amount of damage blocked by worn armor (if any)
                int damageProtection =  0;

                // Receives the already rolled hitRoller, so it must come after Roll.
                bool isGrazed = helper.IsGrazed(hitRoller, attacker, defender);

                CombatMessageTemplate msgTemplate = messageContainer.Success;
                // A graze lowers base damage and swaps in the grazed template before any critical
                // or protection is considered.
                if (isGrazed) {
                    baseDamage = helper.GrazedDamage(baseDamage);
                    msgTemplate = messageContainer.Grazed;
                }

                // A critical needs both a bypass and an ungrazed hit, so grazed damage is never
                // passed to CriticalDamage. Without a bypass no critical is possible, and
                // protection comes from the javelin measured against the armor hit.
                bool wasCritical = false;
                if (armorBypass.Bypassed) {
                    // Bypassed armor; Check if we get a critical hit
                    if (!isGrazed && helper.IsCritical(hitRoller, attacker)) {
                        wasCritical = true;
                        baseDamage = helper.CriticalDamage(baseDamage);
                    }
                } else {
                    // Failed to bypass armor; find most protective equipment and check for damage protection
                    damageProtection = DamageProtectionCalculator.CalculateDamageProtection(
                        attackerJavelin, armorBypass.ArmorHit);
                }

                // Effective damage and reduction come from the possibly grazed or critical base
                // damage, minus protection, for the chosen part.
                ArmorReducedDamage reducedDamageData = helper.FinalDamage(baseDamage, damageProtection, bpTarget);

                // Both the critical and graze flags are stored, and the wrapper also receives the
                // armor and critical templates alongside the chosen one.
                ThrowSuccessfulData data =
                    new ThrowSuccessfulData(attacker, defender, bpTarget, armorBypass,
                        reducedDamageData.EffectiveDamage, reducedDamageData.EffectiveReduction,
                        fatigueCost, wasCritical, isGrazed);

                IMessageWrapper actionMsgWrapper =
                        new ThrowSuccessfulMessageWrapper(
                                msgTemplate, messageContainer.Armor, messageContainer.Critical, data);
                IOutcomeApplier actionApplier = new ThrowSuccessfulOutcomeApplier(data);
                IOutcomeDepictor actionDepictor = new ThrowSuccessfulOutcomeDepictor(data, helper.ThrowSounds);

                // Reached only when the hit roll failed. IsShieldBroken receives the same rolled
                // hitRoller.
                return new ActionOutcome(openMsgWrapper, actionMsgWrapper, actionApplier, actionDepictor);
            } else if (helper.IsShieldBroken(hitRoller, attacker, defender)) {
                // Shield was broken
                ThrowShieldLostData shieldLostData = new ThrowShieldLostData(attacker, defender, fatigueCost); 
                
                IMessageWrapper shieldBrokenMsgWrapper =
                        new ThrowShieldLostMessageWrapper(messageContainer.ShieldBroken, shieldLostData);
                IOutcomeApplier shieldBrokenApplier = new ThrowShieldLostOutcomeApplier(shieldLostData);
                IOutcomeDepictor shieldBrokenDepictor = new ThrowShieldLostOutcomeDepictor(shieldLostData, 
                            helper.ThrowSounds);

                return new ActionOutcome(
                        openMsgWrapper, shieldBrokenMsgWrapper, shieldBrokenApplier, shieldBrokenDepictor);
            } else {
                // The attack missed
                return UtterMissOutcome(attacker, openMsgWrapper, fatigueCost);
            }
        }

        /// <summary>
        /// Shared by the off-target and plain-miss paths. CheckDefenderApproach may return null,
        /// and a non-null result is stored with a true flag next to the original defender. The
        /// thrower's stance loss and the fatigue cost are charged either way, and both the Failure
        /// and FailApproach templates go to the wrapper.
        /// </summary>
        private IActionOutcome UtterMissOutcome(ICharacter attacker, IMessageWrapper openingMsgWrapper, int fatigueCost)
        {
            ICharacter approachedDefender = helper.CheckDefenderApproach(attacker);

            ThrowFailedData data = new ThrowFailedData(attacker, defender, approachedDefender, approachedDefender != null,
                    helper.GetThrowerStanceLoss(), fatigueCost);

            ThrowFailedMessageWrapper msgWrapper = new ThrowFailedMessageWrapper(
                    messageContainer.Failure, messageContainer.FailApproach, data);
            ThrowFailedOutcomeApplier outcomeApplier = new ThrowFailedOutcomeApplier(data);
            ThrowFailedOutcomeDepictor outcomeDepictor = new ThrowFailedOutcomeDepictor(data, helper.ThrowSounds);

            return new ActionOutcome(openingMsgWrapper, msgWrapper, outcomeApplier, outcomeDepictor);
        }
    }
}
