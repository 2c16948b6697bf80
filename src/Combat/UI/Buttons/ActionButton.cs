/*
 * Drives one combat action button. SetAction swaps its click handler, SetLabel writes a
 * length-capped label, and estimate prefabs can be added as children of the button. It can also
 * get a tooltip trigger through the factory and a hotkey trigger component, which the enable and
 * disable methods switch on and off. The Button is cached in Awake, so SetAction and
 * AddTextEstimate need Awake to have run.
 */
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Interface.UInput.Triggers;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace Vellezo.Rlcs.Combat.UI.Buttons
{
    [RequireComponent(typeof(Button))]
    public class ActionButton : MonoBehaviour, ISubChoiceButton
    {
        [SerializeField]
        [Tooltip("Max length of this action button label.")]
        private int maxLabelLength;

        [SerializeField]
        private Text text;

        [SerializeField]
        [Tooltip("Scale of reduced ActionEstimate elements on the UI. " +
            "This elements are used to show estimates whose probability should be combined.")]
        private Vector3 reducedEstimateScale;
        
        [Space(10)]
        [SerializeField]
        [Tooltip("Factory used to create the tooltip trigger for this action button")]
        private TooltipTriggerFactory tooltipTriggerFactory;
        

        private Button btnAction;
        private CombatTooltipOpener tooltipOpener; // Forward reference


        // Interface methods /////////////////////////////////////////////////
        public void SetAction(UnityAction action)
        {
            // Clearing first keeps exactly one action bound, so a reused button never fires a
            // previous action as well.
            btnAction.onClick.RemoveAllListeners();
            btnAction.onClick.AddListener(action);
        }

        
        public void SetTooltipOpener(CombatTooltipOpener newTooltipOpener)
        {
            tooltipOpener = newTooltipOpener;
            // The factory adds the trigger to this button's GameObject, and the opener is then
            // handed that trigger.
            var trigger = tooltipTriggerFactory.AddTooltipTrigger(gameObject);
            tooltipOpener.SetTrigger(trigger);
        }


        public void AddHotkeyTrigger(InputListener listener, Hotkey buttonHotkey)
        {
            // Harmless trick to prevent (slight) delay in getting the start method called and thus initialized.
            gameObject.SetActive(false);

            gameObject.AddComponent<HotkeyButtonKeyTrigger>();
            // Initialisation runs while the object is inactive, so the new component has its
            // listener, hotkey and button before its own Start.
            GetComponent<HotkeyButtonKeyTrigger>().InitBeforeStart(listener, buttonHotkey, GetComponent<Button>());

            gameObject.SetActive(true);
        }


        public void SetLabel(string label)
        {
            // Labels longer than the cap are cut: with maxLabelLength 8, "Left Shoulder" becomes
            // "Left Sho".
            text.text = label.Length > maxLabelLength ? label.Substring(0, maxLabelLength) : label;

        }


        public void SetBtnColor(Color color)
        {
            text.color = color;
        }


        public ActionEstimate AddTextEstimate(ActionEstimate estimatePrefab, string title, bool reducedScale = false)
        {
            var estimate = Instantiate(estimatePrefab, btnAction.transform);

            if (reducedScale)
            {
                // The reduced scale replaces the prefab's local scale outright rather than
                // multiplying it.
                estimate.transform.localScale = reducedEstimateScale;
            }
            
            estimate.InitTitle(title);

            return estimate;
        }


        public void Remove()
        {
            Destroy(gameObject);
        }


        public void EnableHotkey()
        {
            ToggleHotkey(true);
        }


        public void DisableHotkey()
        {
            ToggleHotkey(false);
        }


        // Unity methods ///////////////////////////////////////////////////////////////
        private void Awake()
        {
            btnAction = GetComponent<Button>();
        }


        private void OnValidate()
        {
        }


        // Builder methods ///////////////////////////////////////////////////////////////
        private void ToggleHotkey(bool enable)
        {
            var hotkeyTrigger = GetComponent<HotkeyButtonKeyTrigger>();

            // A button without a hotkey trigger is left as it is.
            if (hotkeyTrigger != null)
            {
                hotkeyTrigger.enabled = enable;
            }
        }
    }
}
