/*
 * Joins basic and armor message containers into one attack contract.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IAttackMessageContainer : IBasicMessageContainer, IArmorMessagesContainer
    {
    }
}
