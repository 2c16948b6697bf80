/*
 * Coordinates several TargetSelector toggles so that one fighter is the current target. Selectors
 * report selections and loads to the group. The group stores the chosen character, auto-selects
 * the first occupied selector whenever no target is set, and forwards every selection as
 * TargetSelected.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.UI.Targeting;
using Vellezo.Rlcs.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Targeting
{
    public class TargetSelectionGroup : MonoBehaviour
    {
        [SerializeField]
        private List<TargetSelector> targetSelectors;

        [SerializeField]
        private CanvasGroup canvasGroup;

        private ICharacter currentTarget;

        public event EventHandler<TargetSelectedEventArgs> TargetSelected;

        public ICharacter CurrentTarget
        {
            get => currentTarget;
            private set => currentTarget = value;
        }

        public void Show()
        {
            // With one fighter or none there is nothing to choose between, so the group stays
            // hidden.
            if (targetSelectors.Count(ts => ts.HasFighter) > 1)
            {
                CanvasGroupManipulator.Show(canvasGroup);
            }
        }

        public void Hide()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
        }

        private void PromptSelection()
        {
            var targetSelector = this.targetSelectors.FirstOrDefault(ts => ts.HasFighter);
            if (targetSelector != null)
            { 
                // Turning the toggle on makes that selector raise Selected, which comes back here
                // through Ts_Selected.
                targetSelector.SetToOn();
            }
        }

        private void Awake()
        {
            foreach (var ts in this.targetSelectors)
            {
                ts.Selected += this.Ts_Selected;
                ts.LoadedWhenUnselected += this.Ts_LoadedOnUnselected;
            }
        }

        private void Ts_LoadedOnUnselected(object sender, EventArgs e)
        {
            if (this.CurrentTarget == null)
            {
                this.PromptSelection();
            }
        }

        private void Ts_Selected(object sender, TargetSelectedEventArgs e)
        {
            this.CurrentTarget = e.Target;

            if (this.CurrentTarget == null)
            {
                // A null target means the selected fighter was unloaded. A replacement picked here
                // reaches TargetSelected before this null selection is forwarded.
                this.PromptSelection();
            }

            TargetSelected?.Invoke(sender, e);
        }
    }
}
