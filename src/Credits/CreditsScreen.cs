/*
 * Ends the credits either when the close button is clicked or a set delay after the roller
 * finishes. In both cases it loads the configured return scene through the scene changer.
 */
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Management;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Credits
{
    public class CreditsScreen : MonoBehaviour
    {
        [SerializeField]
        private CreditsRoller creditsRoller = default;
        [SerializeField, Tooltip("Seconds to wait before closing when the credits roller finishes")]
        private float waitOnFinish = default;

        [SerializeField]
        private Button btnClose = default;

        [SerializeField, Tooltip("When closing the credits, go back to this scene")]
        private SceneField backToScene = default;

        #region Awake
        private void Awake()
        {
            btnClose.onClick.AddListener(CloseCredits);
            creditsRoller.Finished += CreditsRoller_Finished;
        }
        #endregion

        #region OnDestroy
        private void OnDestroy()
        {
            creditsRoller.Finished -= CreditsRoller_Finished;
        }
        #endregion

        #region Events Handlers
        private void CreditsRoller_Finished(object sender, EventArgs e)
        {
            StartCoroutine(WaitBeforeClosing());
        }
        #endregion

        #region Coroutines
        private IEnumerator WaitBeforeClosing()
        {
            // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the automatic close
            // never arrives.
            yield return new WaitForSeconds(waitOnFinish);
            CloseCredits();
        }
        #endregion

        #region Exit Game
        private void CloseCredits()
        {
            // Stops a pending WaitBeforeClosing, so a manual close during the wait does not load
            // the scene a second time.
            StopAllCoroutines();
            GameManagementLocator.SceneChanger.LoadScene(backToScene.SceneName);
        }
        #endregion

        #region OnValidate
        private void OnValidate()
        {

        }
        #endregion
    }
}
