/*
 * Joins basic and undisturbed-recovery message containers into one recovery contract.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IRecoverMessageContainer : IBasicMessageContainer, IRecoverUndisturbedMessageContainer
    {
    }
}
