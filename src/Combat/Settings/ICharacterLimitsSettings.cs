/*
 * Integer minimum, average and maximum for character values.
 */
namespace Vellezo.Rlcs.Combat.Settings
{
    public interface ICharacterLimitsSettings
    {
        int AverageValue { get; }
        int MaxValue { get; }
        int MinValue { get; }
    }
}
