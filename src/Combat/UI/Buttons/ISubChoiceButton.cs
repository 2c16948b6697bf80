/*
 * A sub-choice button that can remove itself.
 */
namespace Vellezo.Rlcs.Combat.UI.Buttons
{
    public interface ISubChoiceButton
    {
        void Remove();
    }
}
