namespace Vellezo.Rlcs.Equipment.Armors
{
    /// <summary>
    /// 
    /// PATTERNS: CHAIN OF RESPONSIBILITY
    /// </summary>
    public interface IArmorCover
    {
        /// <summary>
        /// One integer per body part. Every armour cover exposes all six.
        /// </summary>
        int Arm { get; }
        int Groin { get; }
        int Head { get; }
        int Leg { get; }
        int Neck { get; }
        int Torso { get; }
    }

    /// <summary>
    /// 
    /// PATTERNS: CHAIN OF RESPONSIBILITY
    /// </summary>
    public interface IArmorPenalty
    {
        /// <summary>
        /// Only two stats are penalised. IEqPenaltyApplier exposes the same two.
        /// </summary>
        int Awareness { get; }
        int Quickness { get; }
    }
}
