/*
 * Sub-menu of the main decision board. Its back button returns to the main board through a close
 * request handler that can be replaced.
 */
using Vellezo.Rlcs.Common.RequestHandlers;

using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.Lull.UI
{
    public class SubBoard : MonoBehaviour, IBoard
    {
        [SerializeField] private Button btnBack;
        [SerializeField] private MainDecisionBoard mainBoard;

        private IActionRequestHandler closeRequestHandler;

        public void Open() => gameObject.SetActive(true);

        public void Close() => gameObject.SetActive(false);

        /// <summary>
        /// Awake installs a PlainActionRequestHandler, so a handler set before Awake runs is
        /// overwritten; set it afterwards.
        /// </summary>
        public void SetCloseRequestHandler(IActionRequestHandler closeRequestHandler)
        {
            this.closeRequestHandler = closeRequestHandler;
        }

        private void Awake()
        {
            btnBack.onClick.AddListener(CloseRequest);
            closeRequestHandler = new PlainActionRequestHandler();
        }

        private void CloseRequest() => closeRequestHandler.Handle(BackToMain);

        /// <summary>
        /// Closing this board before opening the main board keeps only one board active.
        /// </summary>
        private void BackToMain()
        {
            Close();
            mainBoard.Open();
        }

        private void OnValidate()
        {

        }
    }
}
