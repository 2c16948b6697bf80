/*
 * Hands its serialized attitude slider to a FighterUI.
 */
using UnityEngine;
using Vellezo.Rlcs.Combat.UI.Sliders;

namespace Vellezo.Rlcs.Combat.UI
{
    public class PlayerContainer : MonoBehaviour, IFighterContainer
    {
        [SerializeField]
        private AttitudeSlider attitudeSlider;

        public void SetUp(FighterUI fighterUI)
        {            
            // Call after the FighterUI's Awake, which installs a NullAttitudeSlider and would
            // overwrite this one.
            fighterUI.InitAttitudeSlider(attitudeSlider);            
        }

        private void OnValidate()
        {
        }
    }

}
