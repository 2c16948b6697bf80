/*
 * Template for a resisted action.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IResistMessageContainer
    {
        CombatMessageTemplate Resist { get; }
    }
}
