/*
 * Destroys its own GameObject when the assigned close button is clicked, hooking the button in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    public class DestroyerOnClose : MonoBehaviour
    {
        [SerializeField, Tooltip("The Close button")]
        private Button btnClose = default;

        #region Setup
        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            // Removes the whole object with its children, not just this component.
            Destroy(gameObject);
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
