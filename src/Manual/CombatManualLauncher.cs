using UnityEngine;
using UnityEngine.UI;

using Vellezo.Rlcs.Manual.Tooltips;

namespace Vellezo.Rlcs.Manual
{
    [RequireComponent(typeof(Button))]
    public class CombatManualLauncher : MonoBehaviour
    {
        [SerializeField][Tooltip("Main help container")] CombatHelpMain mainHelp = default;
        [SerializeField][Tooltip("Destroys this button if hover is not possible on this device")]
        bool destroyIfNotHover = default;

        Button btnLauncher = default;

        private void Awake()
        {
            if (destroyIfNotHover && !TooltipModeChooser.HasHoverMode()) {
                Destroy(gameObject);
                return;
            }

            btnLauncher = GetComponent<Button>();
            btnLauncher.onClick.AddListener(LaunchHelp);
        }

        private void LaunchHelp()
        {
            mainHelp.TurnOn();
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
