/*
 * Joins basic and resist message containers into one resistable-action contract.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IResistableActionMessageContainer : IBasicMessageContainer, IResistMessageContainer
    {
    }
}
