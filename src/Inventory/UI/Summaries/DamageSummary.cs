/*
 * Shows the player's combat numbers for the current equipment: the held weapon's handiness, its
 * melee damage range, the second-action and miss-action chances, and the javelin's throw damage
 * and critical chance. Refresh reads everything from the player again each time. It runs on enable
 * and whenever EquipmentScreen reports an equipment change.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Summaries
{
    public class DamageSummary : MonoBehaviour
    {
        [SerializeField]
        private StrengthDamageMultiplier strengthDamageMultiplier;

        [SerializeField]
        private ThrowActionHelper throwHelper;

        [SerializeField]
        private MultiActionChecker multiActionChecker;

        [Space(10f)]
        [SerializeField]
        private Text txtHandiness;

        [SerializeField]
        private Text txtMeleeDamage;

        [SerializeField]
        private Text txtMeleeSecondActChance;

        [SerializeField]
        private Text txtMeleeMissActChance;

        [SerializeField]
        private Text txtThrowDamage;

        [SerializeField]
        private Text txtThrowCritChance;

        public void Refresh()
        {
            ICharacter player = PlayerLocator.GetPlayer();
            // Strength is read once and applies to both the melee and the thrown damage.
            int strength = player.Attributes.Strength;

            SetText(txtHandiness, ReadableValue.ReadableUnitTo100(player.Inventory.Weapon.HeldWeapon.Handiness));

            // HeldWeapon and CarriedJavelin are used without null checks, so the player must have
            // both when this runs.
            SetText(txtMeleeDamage, GetDamageString(player.Inventory.Weapon.HeldWeapon, strength));
            SetText(txtMeleeSecondActChance, ReadableValue.ReadablePercentage(multiActionChecker.SecondActionChance(player)));
            SetText(txtMeleeMissActChance, ReadableValue.ReadablePercentage(multiActionChecker.MissesActionChance(player)));

            SetText(txtThrowDamage, GetDamageString(player.Inventory.Javelin.CarriedJavelin, strength));
            SetText(txtThrowCritChance, ReadableValue.ReadablePercentage(throwHelper.CriticalChance(player)));
        }

        private void OnEnable()
        {
            Refresh();
        }

        /// <summary>
        /// Each damage bound goes through the strength multiplier on its own, then the two results
        /// are formatted as one interval.
        /// </summary>
        private string GetDamageString(IWeapon weapon, int strength)
        {
            int minDamage = strengthDamageMultiplier.GetDamage(strength, weapon.MinDamage);
            int maxDamage = strengthDamageMultiplier.GetDamage(strength, weapon.MaxDamage);

            return ReadableValue.DamageInterval(minDamage, maxDamage);
        }

        private void SetText(Text txt, string value)
        {
            txt.text = value;
        }

        private void OnValidate() { return; }
    }
}
