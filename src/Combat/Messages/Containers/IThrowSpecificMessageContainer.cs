/*
 * Throw-specific templates: a failed approach, a broken shield and a critical hit.
 */
namespace Vellezo.Rlcs.Combat.Messages.Containers
{
    public interface IThrowSpecificMessageContainer
    {
        CombatMessageTemplate FailApproach { get; }
        CombatMessageTemplate ShieldBroken { get; }
        CombatMessageTemplate Critical { get;}
    }
}
