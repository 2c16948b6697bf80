/*
 * Declares mapping a value into character limits and returning the adjusted value.
 */
namespace Vellezo.Rlcs.Characters.LimitsEnforcers
{
    public interface ICharacterLimitsEnforcer
    {
        int EnforceLimits(int value);
    }
}
