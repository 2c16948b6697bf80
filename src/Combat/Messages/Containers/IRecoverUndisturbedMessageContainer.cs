/*
 * Template for a recover that was not disturbed.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IRecoverUndisturbedMessageContainer
    {
        CombatMessageTemplate UndisturbedRecover { get; }
    }
}
