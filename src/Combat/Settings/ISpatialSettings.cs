using Vellezo.Rlcs.Characters.Skills;

namespace Vellezo.Rlcs.Combat.Settings
{
    public interface ISpatialSettings
    {
        /// <summary>
        /// All the attack factors get multiplied by this coefficient if both
        /// the attacker and the defender are in enclosed spaces.
        /// </summary>
        float EnclosedSpaceAttackCoefficient { get; }

        /// <summary>
        /// All the defense factors get multiplied by this coefficient if both
        /// the attacker and the defender are in enclosed spaces.
        /// </summary>
        float EnclosedSpaceDefenseCoefficient { get; }

        /// <summary>
        /// The minimum reach of a weapon or shield for it to be considered a phalanx weapon.
        /// </summary>
        int PhalanxMinReach { get; }

        /// <summary>
        /// A float, while PhalanxMinReach and the reach passed to the checks are integers.
        /// </summary>
        float EnclosedSpaceMaxReach { get; }

        /// <summary>
        /// The Attack/Defense/Recover/Support factor multiplied by this factor if the enemy has a superior reach
        /// </summary>
        float InferiorReachCoefficient { get; }

        /// <summary>
        /// The attack factor penalty when a fighter uses a weapon that is exempt from the Enclosed Space Penalty,
        /// in an enclosed space 
        /// </summary>
        float EnclosedExemptWeaponPenalty { get; }

        /// <summary>
        /// The recover factor penalty when a fighter tries to recover in an enclosed space 
        /// without having a weapon that is exempt from the Enclosed Space Penalty
        /// </summary>
        float EnclosedExemptRecoverPenalty { get; }

        /// <summary>
        /// Exemption by weapon type alone; reach and enclosure are not inputs.
        /// </summary>
        bool IsEnclosedExemptWeapon(WeaponSkillType weaponType);

        /// <summary>
        /// Combines enclosure, weapon type and reach in one check.
        /// </summary>
        bool IsEnclosedPenaltyAppliable(bool isEnclosed, WeaponSkillType weaponType, int reach);

        /// <summary>
        /// Uses the reach only; weapon type is not an input here.
        /// </summary>
        bool IsPhalanxWeapon(int reach);
    }
}
