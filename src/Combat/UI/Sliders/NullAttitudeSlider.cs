using Vellezo.Rlcs.Characters.Stats;

namespace Vellezo.Rlcs.Combat.UI.Sliders
{
    /// <summary>
    /// Lets callers use IAttitudeSlider without a null check. Every member deliberately does
    /// nothing.
    /// </summary>
    public class NullAttitudeSlider : IAttitudeSlider
    {
        public void LoadStats(StatSet statSet)
        {
            //No behaviour : Desired behaviour
        }

        public void AttitudeChange()
        {
            //No change : Desired behaviour
        }

        public void UnloadStats()
        {
            //No behaviour : Desired behaviour
        }
    }
}
