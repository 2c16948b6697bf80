using UnityEngine;

namespace Vellezo.Rlcs.Manual
{
    public class CombatHelpIndex : MonoBehaviour, IHelpPage
    {
        [SerializeField] CombatHelpSection[] sections = default;

        public void Open()
        {
            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        private void Start()
        {
            foreach(CombatHelpSection s in sections)
            {
                s.SetBackPage(this);
            }
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
