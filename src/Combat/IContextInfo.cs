/*
 * Combat context passed to action availability checks: the settable combat type and whether
 * throwing is possible.
 */
namespace Vellezo.Rlcs.Combat
{
    public interface IContextInfo
    {
        CombatType CombatType { get; set; }
        bool CanThrow { get; }
    }
}
