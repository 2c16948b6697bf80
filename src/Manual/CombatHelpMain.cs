using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual
{
    public class CombatHelpMain : MonoBehaviour
    {
        [SerializeField] CombatHelpIndex index = default;
        [SerializeField] Button btnClose = default;

        public void TurnOn()
        {
            gameObject.SetActive(true);
        }

        public void TurnOff()
        {
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(TurnOff);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
