/*
 * Has the same shape as the feint sub-action, here with the knockdown helper and a
 * resistable-action message container.
 */
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions
{
    public interface IKnockdownSubAction : ISubAction
    {
        IKnockdownSubActionHelper Helper { get; }

        IResistableActionMessageContainer MessageContainer { get; }
    }
}
