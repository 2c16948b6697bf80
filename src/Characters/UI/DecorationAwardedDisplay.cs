/*
 * Fills a popup with a title, intro text, count and sprite supplied by the caller, and wires its
 * close button once in Awake. Closing destroys the popup's GameObject and then invokes the
 * callback that was last set, if any.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    /// <summary>
    /// Shows an awarded decoration; closing it removes it and runs the close callback.
    /// </summary>
    public class DecorationAwardedDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text txtTitle;
        [SerializeField]
        private Text txtIntro;
        [SerializeField]
        private Text txtQuantity;
        [SerializeField]
        private Image imgDecoration;
        [SerializeField]
        private Button btnClose;

        private UnityAction onCloseCallback;

        public void SetText(string title, string intro, int quantity)
        {
            txtTitle.text = title;
            txtIntro.text = intro;
            txtQuantity.text = quantity.ToString();
        }

        public void SetImage(Sprite icon)
        {
            imgDecoration.sprite = icon;
        }

        public void SetOnCloseCallback(UnityAction callback)
        {
            onCloseCallback = callback;
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            Destroy(gameObject);
            // Unity defers the destruction to the end of the frame, so this callback still runs
            // after Destroy; a null callback is skipped.
            onCloseCallback?.Invoke();
        }

        private void OnValidate()
        {
        }
    }
}
