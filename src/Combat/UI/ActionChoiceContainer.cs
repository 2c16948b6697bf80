/*
 * Controls the panel of combat action buttons. Show marks it active, activates the parent
 * container, fades it in and turns on the buttons' hotkeys. Release undoes this only while active,
 * and the parent is deactivated once the fader reports Hidden. Opening the detailed choice
 * container releases this panel, and Back from it shows the panel again; both raise
 * ContainerChanged.
 */
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    [RequireComponent(typeof(GridChoiceContainer))]
    public class ActionChoiceContainer : MonoBehaviour, IUIParent, IFinishCombatListener, IActionButtonsContainer
    {
        [SerializeField] private ChoiceContainerParent containerParent = null;
        [SerializeField] private ActionContainerFader fader = null;
        [SerializeField] private DetailedChoiceContainer detailedChoiceContainer = null;
        [SerializeField] private CombatTooltipContainer combatTooltipContainer = null;
        [Space(10)]
        [SerializeField] private InputListener actionInputListener = null;
        [SerializeField] private ActionChoiceHotkeyManagerFactory actionChoiceHotkeyManagerFactory = null;

        public event EventHandler ContainerChanged;

        private GridChoiceContainer gridChoiceContainer;
        private IActionChoiceHotkeyManager hotkeyManager;
        private bool isActive;


        public DetailedChoiceContainer DetailedChoiceContainer => detailedChoiceContainer;
        public ICombatTooltipContainer CombatTooltipContainer => combatTooltipContainer;

        public Transform Transform => transform;

        public InputListener ActionInputListener => actionInputListener;

        public bool IsActive { get => isActive; }

        /// <summary>
        /// After the first call, repeated calls do nothing because Release checks isActive.
        /// </summary>
        public void Close()
        {
            Release();
        }

        public void Activate(bool activate)
        {
            containerParent.Activate(activate);
        }

        public void Show()
        {
            isActive = true;
            Activate(true);
            StartCoroutine(fader.Show());
            hotkeyManager.EnableHotkeys(this);
        }

        /// <summary>
        /// Sizes the grid from the count of direct child transforms, which includes inactive
        /// children and children that are not buttons.
        /// </summary>
        public void Resize()
        {
            gridChoiceContainer.Resize(transform.childCount);
        }

        /// <summary>
        /// Stops any fade coroutine started on this component and deactivates the parent
        /// immediately, without going through the fader.
        /// </summary>
        public void OnCombatFinished()
        {
            StopAllCoroutines();
            Activate(false);
            detailedChoiceContainer.OnCombatFinished();
        }

        /// <summary>
        /// GetComponentsInChildren also searches this object itself, and with default arguments it
        /// skips inactive objects.
        /// </summary>
        public ActionButton[] GetContainedActionButtons()
        {
            return GetComponentsInChildren<ActionButton>();
        }

        /// <summary>
        /// Show and Release both use the hotkey manager, so they rely on this having run first.
        /// </summary>
        private void Awake()
        {
            hotkeyManager = actionChoiceHotkeyManagerFactory.MakeHotkeyManager();
            gridChoiceContainer = GetComponent<GridChoiceContainer>();

            detailedChoiceContainer.Shown += DetailedChoiceContainer_Shown;
            detailedChoiceContainer.Back += DetailedChoiceContainer_Back;

            fader.Hidden += Fader_Hidden;
        }

        private void Start()
        {
            detailedChoiceContainer.Close();
        }

        private void OnDestroy()
        {
            detailedChoiceContainer.Shown -= DetailedChoiceContainer_Shown;
            detailedChoiceContainer.Back -= DetailedChoiceContainer_Back;

            fader.Hidden -= Fader_Hidden;
        }

        private void Fader_Hidden(object sender, EventArgs e)
        {
            containerParent.Activate(false);
        }

        /// <summary>
        /// Show turns hotkeys back on and starts the fade-in before listeners hear of the change.
        /// </summary>
        private void DetailedChoiceContainer_Back(object sender, EventArgs e)
        {
            Show();
            ContainerChanged?.Invoke(this, null);
        }

        private void DetailedChoiceContainer_Shown(object sender, EventArgs e)
        {
            DetailedChoiceOpened();
        }

        private void DetailedChoiceOpened()
        {
            Release();
            ContainerChanged?.Invoke(this, null);
        }

        /// <summary>
        /// The isActive check stops hotkeys from being disabled twice and stops a second fade-out
        /// from starting.
        /// </summary>
        private void Release()
        {
            if (isActive)
            {
                hotkeyManager.DisableHotkeys(this);
                isActive = false;
                StartCoroutine(fader.Hide());
            }
        }
        
        private void OnValidate()
        {
        }

    }

}
