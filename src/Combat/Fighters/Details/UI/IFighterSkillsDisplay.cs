/*
 * Shows three skill numbers for a fighter: defense, throwing and weapon.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public interface IFighterSkillsDisplay
    {
        void SetDefenseSkill(int skillValue);
        void SetThrowingSkill(int skillValue);
        void SetWeaponSkill(int skillValue);
    }
}
