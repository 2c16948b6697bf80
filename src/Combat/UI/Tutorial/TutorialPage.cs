/*
 * Applies touch-device wording to a tutorial page on creation. When the device uses touch, every
 * listed TouchTextAlternative swaps its text in Awake.
 */
using Vellezo.Rlcs.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    public class TutorialPage : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Tutorial text alternatives for touch devices")]
        private List<TouchTextAlternative> touchAlternatives;

        private void Awake()
        {
            // The null check lets a page with no list assigned skip the swap. On non-touch devices
            // the default texts stay.
            if(touchAlternatives != null && DeviceInteraction.UsingTouch())
            {
                foreach(TouchTextAlternative ttextAlt in touchAlternatives)
                {
                    ttextAlt.SetAlternative();
                }
            }
        }
    }
}
