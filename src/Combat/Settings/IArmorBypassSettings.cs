namespace Vellezo.Rlcs.Combat.Settings
{
    /// <summary>
    /// Bypass is split into normal and soft-spot parts, each with its own multiplier and level;
    /// SoftSpotAttackCoeff weighs them.
    /// </summary>
    public interface IArmorBypassSettings
    {
        /// <summary>
        /// /Percentage of body covered by the most protective armor of a character 
        /// </summary>
        float MaxArmorCover { get; }

        /// <summary>
        /// Strength of the Damage Protection bypass, depending on the skill level difference,
        /// for the non-vital hit percentage
        /// </summary>
        float NormalMultiplier { get; }

        /// <summary>
        /// The relative skill level, for normal body parts, at which 
        /// the Damage Protection bypass is maximal
        /// </summary>
        int NormalUnskilledLevel { get; }

        /// <summary>
        /// Strength of the Damage Protection bypass, depending on the skill level difference,
        /// for the unarmored percentage
        /// </summary>
        float SoftSpotMultiplier { get; }

        /// <summary>
        /// The relative skill level, for normal body parts, at which 
        /// the Damage Protection bypass is maximal
        /// </summary>
        int SoftSpotUnskilledLevel { get; }

        /// <summary> Multipler tht represents the importance of nonarmored hit percentage over normal hit percentage.
        /// </summary>
        float SoftSpotAttackCoeff { get; }

    }
}
