/*
 * Aggregates eight combat setting groups behind one object: armor bypass, character limits,
 * spatial, stance loss, fatigue cost, round limits, rotation enemies and gain divisors.
 */
namespace Vellezo.Rlcs.Combat.Settings
{
    public interface IMainCombatSettings
    {
        IArmorBypassSettings ArmorBypassSettings { get; }
        ICharacterLimitsSettings CharacterLimitsSettings { get; } 
        ISpatialSettings SpatialSettings { get; }
        IStanceLossSettings StanceLossSettings { get; }
        IFatigueCostSettings FatigueCostSettings { get; }
        IRoundLimitsSettings RoundLimitsSettings { get; }
        IRotationEnemySettings RotationEnemySettings { get; }
        IGainDivisorSettings GainDivisorSettings { get; }
    }
}
