/*
 * Sets reach- and space-based combat rules. It holds a coefficient for the shorter-reach attacker
 * and attack and defense coefficients for enclosed space. It names a single weapon type that is
 * exempt from the enclosed penalty, with its own penalties when the wielder was hit, and a reach
 * threshold that marks a weapon as phalanx. Three predicates answer exemption, enclosed-penalty
 * and phalanx questions, and the coefficients are returned unchanged.
 */
using Vellezo.Rlcs.Characters.Skills;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "SpatialSettings", menuName = "Rlcs/Combat/Settings/Spatial")]
    public class SpatialSettings : ScriptableObject, ISpatialSettings
    {
        [Header("Reach")]
        [SerializeField, Tooltip("This coefficient will be applied to the attacker score if his weapon reach is inferior to the defender's"), Range(0, 1)]
        private float inferiorReachCoefficient;
        [Header("Enclosed space")]
        [SerializeField, Tooltip("Starting from this weapon reach, it's considered a phalanx. Enclosed exempt penalties for both defense and offense no longer apply.")]
        private int phalanxMinReach;
        /// <summary>
        /// A float compared with integer reach values, so a fractional setting such as 2.5 puts the
        /// cut between reach 2 and 3.
        /// </summary>
        [SerializeField, Tooltip("Above this weapon reach, a penalty will be applied in enclosed space")]
        private float enclosedSpaceMaxReach;
        [SerializeField, Range(0, 1)]
        private float enclosedSpaceAttackCoefficient;
        [SerializeField, Tooltip("If fighting shieldless within enclosed space, this coefficient will be applied to the defender's score"), Range(0, 1)]
        private float enclosedSpaceDefenseCoefficient;
        [Header("Enclosed exempt weapons")]
        [SerializeField, Tooltip("Weapons of this type won't be subject to the enclosed penalty")]
        private WeaponSkillType enclosedExemptWeapon;
        [SerializeField, Range(0, 1), Tooltip("When the fighter is hit since his last action, an enclosed exempt weapon attack is multiplied by this penalty value")]
        private float enclosedExemptWeaponPenalty;
        [SerializeField, Range(0, 1), Tooltip("When the fighter is hit since his last action and is wielding an enclosed exempt weapon, his Recover base value is multiplied by this penalty value")]
        private float enclosedExemptRecoverPenalty;
        public float InferiorReachCoefficient => inferiorReachCoefficient;
        public int PhalanxMinReach => phalanxMinReach;
        public float EnclosedSpaceMaxReach => enclosedSpaceMaxReach;
        public float EnclosedSpaceAttackCoefficient => enclosedSpaceAttackCoefficient;
        public float EnclosedSpaceDefenseCoefficient => enclosedSpaceDefenseCoefficient;
        public float EnclosedExemptWeaponPenalty => enclosedExemptWeaponPenalty;
        public float EnclosedExemptRecoverPenalty => enclosedExemptRecoverPenalty;
        public bool IsEnclosedExemptWeapon(WeaponSkillType weaponType)
        {
            // True only for an exact match with the configured type.
            return enclosedExemptWeapon == weaponType;
        }
        public bool IsEnclosedPenaltyAppliable(bool isEnclosed, WeaponSkillType weaponType, int reach)
        {
            // The penalty needs all three conditions. With enclosedSpaceMaxReach 2, reach 3 on a
            // non-exempt weapon in enclosed space is penalised, while reach 2 or the exempt type
            // is not.
            return isEnclosed && !IsEnclosedExemptWeapon(weaponType) && reach > EnclosedSpaceMaxReach;
        }
        public bool IsPhalanxWeapon(int reach)
        {
            // The threshold is inclusive. With phalanxMinReach 4, reach 4 counts as phalanx and
            // reach 3 does not.
            return reach >= phalanxMinReach;
        }

        private void OnValidate()
        {
        }
    }
}
