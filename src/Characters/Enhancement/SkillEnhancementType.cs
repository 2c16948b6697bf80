/*
 * Enumerates the two skill enhancements, with ordinals 0 and 1.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public enum SkillEnhancementType
    {
        NaturalSwordsman,
        ShieldMaster
    }
}
