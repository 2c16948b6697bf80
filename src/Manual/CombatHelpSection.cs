using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual
{
    public class CombatHelpSection : MonoBehaviour, IHelpPage
    {
        [SerializeField] Button btnClose = default;

        IHelpPage backToPage = null;

        public void Open()
        {
            ChangeState(true);
            backToPage?.Close();
        }

        public void Close()
        {
            ChangeState(false);
            backToPage?.Open();
        }

        public void SetBackPage(IHelpPage backPage)
        {
            backToPage = backPage;
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }

        private void ChangeState(bool enable)
        {
            gameObject.SetActive(enable);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
