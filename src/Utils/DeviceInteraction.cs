/*
 * Touch controls are used only when the device supports touch and the player has not forced
 * keyboard input.
 */
using Vellezo.Rlcs.Options;
using UnityEngine;

namespace Vellezo.Rlcs.Utils {
    public static class DeviceInteraction {
        public static bool UsingTouch() {
            return Input.touchSupported && !PrefInputOptionsWrapper.IsForceKeyboardEnabled();
        }
    }
}
