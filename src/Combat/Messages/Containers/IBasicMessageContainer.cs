/*
 * Basic action message templates: opening, success and failure.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IBasicMessageContainer
    {
        CombatMessageTemplate Opening { get; }
        CombatMessageTemplate Success { get; }
        CombatMessageTemplate Failure { get; }
    }
}
