/*
 * Shows a log of messages in a scrollable panel that starts hidden. Open fills the panel and fades
 * it in; Close fades it out, clears it and destroys the object. Both are coroutines, and the close
 * button starts Close. The opening flag makes Close ignore requests until the fade-in finishes.
 * Any destruction raises Closed.
 */
using Vellezo.Rlcs.Common.MessagesLogging;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    public class MessagesLogDisplay : MonoBehaviour
    {
        [SerializeField, Tooltip("Contains the Text elements for this log")]
        private TextContainer textContainer = default;
        [SerializeField, Tooltip("Prefab used for the displayed Text elements")]
        private Text txtMessagePrefab = default;

        [SerializeField, Tooltip("Text containing the display title")]
        private Text txtDisplayTitle = default;

        [SerializeField, Space(10)]
        private PlainFader fader = default;


        [SerializeField, Space(10), Tooltip("Closes this display")]
        private Button btnClose = default;

        [SerializeField, Tooltip("Scroll Rect containing the log messages")]
        private ScrollRect logScrollRect = default;

        private bool opening;

        public event EventHandler Closed;

        #region Open & Close
        public IEnumerator Open(string titleLocKey, ILogMessagesContainer logContainer)
        {
            opening = true;

            txtDisplayTitle.text = TranslationLocator.Translator.LocalizeKey(titleLocKey);

            gameObject.SetActive(true);
            foreach (var message in logContainer.Messages)
            {
                textContainer.AddMessage(txtMessagePrefab, message);
            }

            // Forces a layout rebuild so the scroll content includes the newly added texts before
            // the scrollbar position is applied.
            Canvas.ForceUpdateCanvases();
            logScrollRect.verticalScrollbar.value = 0;

            yield return fader.Fade(1f);

            opening = false;
        }

        public IEnumerator Close()
        {
            if(opening)
            {
                // A close requested mid-opening is dropped, not queued, and must be requested
                // again.
                yield break;
            }

            yield return fader.Fade(0f);

            textContainer.Clear();
            Destroy(gameObject);
        }
        #endregion

        #region Setup
        private void Awake()
        {
            opening = false;
            gameObject.SetActive(false); //This is used so that when marking the "Opened" flag, nothing weird happens with right-clicks. Object is created/destroyed also.
            btnClose.onClick.AddListener(CloseRequest);
        }
        #endregion

        #region OnDestroy
        private void OnDestroy()
        {
            // Invoked with null event args. It fires on any destruction of this object, including
            // a scene unload.
            Closed?.Invoke(this, null);
        }

        #endregion

        #region Closing
        /// <summary>
        /// Coroutine calls don't work on a GOActivator
        /// </summary>
        private void CloseRequest() 
        {
            // A button listener cannot wait on a coroutine, so Close is started as one on this
            // component.
            StartCoroutine(Close());
        }
        #endregion

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
