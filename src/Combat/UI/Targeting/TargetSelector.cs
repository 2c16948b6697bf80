/*
 * One toggle bound to a FighterUI, offered as a target while that UI holds a character. Switching
 * the toggle on reports the character as selected. The FighterUI's Loaded and Unloaded events show
 * or hide the selector and report a new or vanished target. InitFighterUI must be called before
 * HasFighter or any of these events is used.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Targeting
{
    [RequireComponent(typeof(Toggle))]
    public class TargetSelector : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;


        private Toggle toggle;

        private FighterUI fighterUI;

        public event EventHandler<TargetSelectedEventArgs> Selected;
        public event EventHandler LoadedWhenUnselected;

        public void InitFighterUI(FighterUI fighterUI)
        {
            // Detaching from the previous FighterUI and clearing the listeners added from code
            // keeps the selector reporting for the new fighter only.
            if (this.fighterUI != null)
            {
                this.fighterUI.Loaded -= this.FighterUI_Loaded;
                this.fighterUI.Unloaded -= this.FighterUI_Unloaded;
            }

            this.fighterUI = fighterUI;
            this.toggle.onValueChanged.RemoveAllListeners();
            this.toggle.onValueChanged.AddListener(on => SelectTarget(on, fighterUI));
            fighterUI.Loaded += this.FighterUI_Loaded;
            fighterUI.Unloaded += this.FighterUI_Unloaded;
        }


        public bool HasFighter => fighterUI.CurrentCharacter != null;

        public void SetToOn()
        {
            this.toggle.isOn = true;
        }

        private void Awake()
        {
            this.toggle = GetComponent<Toggle>();
            CanvasGroupManipulator.Hide(this.canvasGroup);
        }

        private void FighterUI_Loaded(object sender, EventArgs e)
        {
            CanvasGroupManipulator.Show(this.canvasGroup);
          
            // A toggle that is already on would not fire again, so the new character is reported
            // directly. Otherwise the group is told that a fighter appeared unselected.
            if (toggle.isOn)
            {
                SelectTarget(true, fighterUI);
            }
            else
            {
                LoadedWhenUnselected?.Invoke(this, null);
            }
        }

        private void FighterUI_Unloaded(object sender, EventArgs e)
        {
            if (toggle.isOn)
            {
                this.Selected?.Invoke(this, new TargetSelectedEventArgs(null));
            }
            CanvasGroupManipulator.Hide(this.canvasGroup);
        }

        private void SelectTarget(bool isOn, FighterUI fighterUI)
        {
            // Only switching on is reported; switching off sends nothing.
            if (isOn)
            {
                Selected?.Invoke(this, new TargetSelectedEventArgs(fighterUI.CurrentCharacter));
            }

        }

    }

}
