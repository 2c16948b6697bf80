/*
 * Shows attitude from a loaded stat set and is told of changes through AttitudeChange until the
 * stats are unloaded.
 */
using Vellezo.Rlcs.Characters.Stats;

namespace Vellezo.Rlcs.Combat.UI.Sliders
{
    public interface IAttitudeSlider
    {
        void AttitudeChange();

        void LoadStats(StatSet statSet);
        void UnloadStats();
    }
}
