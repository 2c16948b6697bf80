using UnityEngine;
using UnityEngine.UI;

using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Common.UI;

namespace Vellezo.Rlcs.Manual
{
    public class CombatUtilsLauncher : MonoBehaviour
    {
        [SerializeField] CombatUI combatUI = default;

        [Header("Combat log")]
        [SerializeField] Button btnLogCaller = default;
        [SerializeField][Tooltip("Log display container")] MessagesLogDisplay logDisplayPrefab = default;
        [SerializeField][Tooltip("Combat log title localization key")] string logTitle = default;
        [SerializeField][Tooltip("Combat log messages container")] CombatLog combatLog = default;

        private void Awake()
        {
            btnLogCaller.onClick.AddListener(OpenLog);

            combatUI.Interactable += CombatUI_Interactable;
            combatUI.NonInteractable += CombatUI_NonInteractable;
        }

        private void OnDestroy()
        {
            combatUI.Interactable -= CombatUI_Interactable;
            combatUI.NonInteractable -= CombatUI_NonInteractable;
        }

        private void CombatUI_Interactable(object sender, System.EventArgs e)
        {
            gameObject.SetActive(true);
        }

        private void CombatUI_NonInteractable(object sender, System.EventArgs e)
        {
            gameObject.SetActive(false);
        }

        private void OpenLog()
        {
            MessagesLogDisplay instance = Instantiate(logDisplayPrefab);
            StartCoroutine(instance.Open(logTitle, combatLog));
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
