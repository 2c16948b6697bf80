/*
 * Says whether help may be highlighted, and is told once it has been.
 */
namespace Vellezo.Rlcs.Manual
{
    public interface IInteractableHelpRegulator
    {
        bool CanHighlight();
        void Highlighted();
    }
}
