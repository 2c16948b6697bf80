/*
 * Extends a sub-action with the feint's numeric helper and a resistable-action message container.
 */
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions
{
    public interface IFeintSubAction : ISubAction
    {
        IFeintSubActionHelper Helper { get; }
        IResistableActionMessageContainer MessageContainer { get; }
    }
}
