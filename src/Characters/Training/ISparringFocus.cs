/*
 * Supplies two separate float coefficients, one for sword focus and one for shield focus.
 */
namespace Vellezo.Rlcs.Characters.Training
{
    public interface ISparringFocus
    {
        float GetSwordFocusCoefficient();
        float GetShieldFocusCoefficient();
    }
}
