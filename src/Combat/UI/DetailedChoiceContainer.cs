/*
 * Holds the sub-choice buttons an action wrapper opens and fades them in and out. Show marks the
 * container open, activates the parent, stores the calling wrapper and starts the fade-in. Close
 * and GoBack both release it by disabling hotkeys, clearing state and fading out; they differ only
 * in the event they raise. The parent is deactivated only after the fade-out ends, through the
 * fader's Hidden event.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Interface.UInput;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI
{
    [RequireComponent(typeof(GridChoiceContainer))]
    public class DetailedChoiceContainer : MonoBehaviour, IFinishCombatListener, IActionButtonsContainer
    {
        public event EventHandler Closed;
        public event EventHandler Back;
        public event EventHandler Shown;

        public bool IsOpen => isOpen;
        public IUIWrapper CurrentWrapper => currentWrapper;

        public InputListener ActionInputListener => actionInputListener;

        [SerializeField]
        [Tooltip("The parent element of this container")]
        private ChoiceContainerParent containerParent;

        [SerializeField]
        private ActionContainerFader fader;
        [SerializeField]
        private Button btnCancel;

        [SerializeField]
        [Space(10)]
        private InputListener actionInputListener;
        [SerializeField]
        private ActionChoiceHotkeyManagerFactory actionChoiceHotkeyManagerFactory;

        private GridChoiceContainer gridChoiceContainer;
        private bool isOpen;
        private List<ISubChoiceButton> detailedActionButtons;
        private IUIWrapper currentWrapper;
        private IActionChoiceHotkeyManager hotkeyManager;

        private void Awake()
        {
            hotkeyManager = actionChoiceHotkeyManagerFactory.MakeHotkeyManager();

            gridChoiceContainer = GetComponent<GridChoiceContainer>();
            // The cancel button behaves like GoBack, so it raises Back rather than Closed.
            btnCancel.onClick.AddListener(GoBack);

            detailedActionButtons = new List<ISubChoiceButton>();
            isOpen = false;
            
            fader.Hidden += Fader_Hidden;
        }

        private void Fader_Hidden(object sender, EventArgs e)
        {
            containerParent.Activate(false);
        }

        public void Close()
        {
            Release();
            Closed?.Invoke(this, null);
        }

        public void GoBack()
        {
            Release();
            Back?.Invoke(this, null);
        }

        public void Show(IUIWrapper callingWrapper)
        {
            isOpen = true;
            containerParent.Activate(true);
            currentWrapper = callingWrapper;
            StartCoroutine(fader.Show());
            Shown?.Invoke(this, null);
        }

        /// <summary>
        /// Each button removes itself before the list is emptied, then the grid is resized for zero
        /// buttons.
        /// </summary>
        public void ClearAll()
        {
            foreach (var detailedActionButton in detailedActionButtons)
            {
                detailedActionButton.Remove();
            }
            detailedActionButtons.Clear();

            ResizeGrid();
        }
        
        public void AddButton(ISubChoiceButton detailedActionButton)
        {
            detailedActionButtons.Add(detailedActionButton);
            ResizeGrid();
        }

        /// <summary>
        /// Stops the Show or Hide coroutines started here, so a pending Hidden no longer
        /// deactivates the parent after the reset; hotkeys are not touched.
        /// </summary>
        public void OnCombatFinished()
        {
            StopAllCoroutines();
            ClearAll();
            isOpen = false;
            currentWrapper = null;
        }

        public ActionButton[] GetContainedActionButtons()
        {
            // Searched in the hierarchy at call time rather than taken from the list, so only
            // action buttons currently under this object are returned.
            return GetComponentsInChildren<ActionButton>();
        }

        private void Release()
        {
            hotkeyManager.DisableHotkeys(this);
            isOpen = false;
            currentWrapper = null;
            StartCoroutine(fader.Hide());
        }

        private void ResizeGrid()
        {
            // The grid is given one cell more than the button count: with 3 sub-choice buttons it
            // is told 4.
            gridChoiceContainer.Resize(detailedActionButtons.Count + 1);
        }

        private void OnValidate()
        {
        }
    }
}
