/*
 * Creates action buttons from a prefab under a given parent, with a label and, on non-touch
 * devices only, a hotkey trigger. A second variant also moves the new button to the front of its
 * siblings.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Utils
{
    public static class ActionButtonUtils
    {
        public static ActionButton MakeButton(Transform parent, ActionButton btnPrefab, InputListener listener, Hotkey buttonHotkey, string label)
        {
            ActionButton btnInstance = GameObject.Instantiate<ActionButton>(btnPrefab, parent);
            btnInstance.SetLabel(label);

            // Touch devices get no hotkey trigger, so the listener and hotkey are ignored there.
            if(!DeviceInteraction.UsingTouch())
            {
                btnInstance.AddHotkeyTrigger(listener, buttonHotkey);
            }

            return btnInstance;
        }

        public static ActionButton MakeButtonFirst(Transform parent, ActionButton btnPrefab, InputListener listener, Hotkey buttonHotkey, string label)
        {
            ActionButton btnInstance = MakeButton(parent, btnPrefab, listener, buttonHotkey, label);
            // Moving to first sibling puts the button first in layout order. Calling this for A
            // and then B leaves B before A.
            btnInstance.transform.SetAsFirstSibling();
            return btnInstance;
        }
    }
}
