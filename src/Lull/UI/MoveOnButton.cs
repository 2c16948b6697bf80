/*
 * Keeps the button that leaves the lull hidden until the turn runner reports that time is over. It
 * then hides the remaining-turns panel and shows the button, which saves the game and loads the
 * next scene.
 */
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Management;

using System;

using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.Lull.UI
{
    public class MoveOnButton : MonoBehaviour
    {
        [SerializeField] private TurnRunner turnRunner;
        [SerializeField,
         Tooltip("Used to activate/deactivate the Panel reporting the remaining turns")]
        private GOActivator turnRunnerActivator;
        [SerializeField,
         Tooltip("The Actual UI button used to move on")]
        private Button btnMoveOn;

        private string nextSceneName;
        public void InitMoveOnButton(string nextSceneName)
        {
            this.nextSceneName = nextSceneName;
            btnMoveOn.gameObject.SetActive(false);
            turnRunner.TimeIsOver += TurnRunner_TimeIsOver;
        }


        /// <summary>
        /// Unsubscribes first, so the time-over handling runs only once per InitMoveOnButton.
        /// </summary>
        private void TurnRunner_TimeIsOver(object sender, EventArgs e)
        {
            turnRunner.TimeIsOver -= TurnRunner_TimeIsOver;
            HandleTimeOver();
        }

        private void HandleTimeOver()
        {
            turnRunnerActivator.Activate(false);
            btnMoveOn.onClick.AddListener(ChangeScene);
            btnMoveOn.gameObject.SetActive(true);
        }

        /// <summary>
        /// Saving comes before the scene load, so the state at the end of the lull is persisted.
        /// </summary>
        private void ChangeScene()
        {
            GameManagementLocator.GamePersistence.Save();
            GameManagementLocator.SceneChanger.LoadScene(nextSceneName);
        }

        private void OnValidate()
        {

        }
    }
}
