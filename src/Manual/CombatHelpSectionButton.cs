using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual
{
    [RequireComponent(typeof(Button))]
    public class CombatHelpSectionButton : MonoBehaviour
    {
        [SerializeField][Tooltip("The section corresponding to this button")] CombatHelpSection section = default;

        Button btn = default;

        private void Awake()
        {
            btn = GetComponent<Button>();

            btn.onClick.AddListener(section.Open);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
