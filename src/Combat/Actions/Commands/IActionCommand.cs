/*
 * Command pattern: a prepared action run by a parameterless Execute.
 */
namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public interface IActionCommand
    {
        void Execute();
    }
}
