/*
 * Parameterless notification that the available enhancement points changed.
 */
namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public interface IEnhancementUI
    {
        void PointsAvailableChanged();
    }
}
