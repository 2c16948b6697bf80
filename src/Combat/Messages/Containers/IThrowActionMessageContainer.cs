/*
 * Joins basic, throw-specific and armor message containers into one throw contract.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IThrowActionMessageContainer : IBasicMessageContainer, IThrowSpecificMessageContainer, IArmorMessagesContainer
    {
    }
}
