/*
 * Message templates for armor hits and grazes.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IArmorMessagesContainer
    {
        CombatMessageTemplate Armor { get; }
        CombatMessageTemplate Grazed { get; }
    }
}
