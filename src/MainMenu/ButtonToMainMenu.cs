/*
 * Wires a button so that clicking it saves the game through the shared game persistence service
 * when saveFirst is set, then asks the scene changer to load the main menu scene by its name.
 */
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Management;
using UnityEngine;
using UnityEngine.UI;


/* ******************************************************************************
 * Vellezo.Rlcs.Mainmenu.
 * Contains elements provided to the main menu scene.
 * ******************************************************************************/
namespace Vellezo.Rlcs.MainMenu
{
    /// <summary>
    /// For back to main menu button.
    /// </summary>
    public class ButtonToMainMenu : MonoBehaviour
    {
        [SerializeField]
        private Button btnBackToMain;
        [SerializeField]
        private SceneField mainMenuScene;
        [SerializeField]
        [Tooltip("Save the game before leaving for the main menu.")]
        private bool saveFirst = true;

        private void Awake()
        {
            // The listener is added in Awake, so btnBackToMain must be assigned in the inspector
            // before this object wakes.
            btnBackToMain.onClick.AddListener(BackToMain);
        }

        private void BackToMain()
        {
            if (saveFirst)
            {
                // Save is called before the scene change is requested.
                GameManagementLocator.GamePersistence.Save();
            }

            GameManagementLocator.SceneChanger.LoadScene(mainMenuScene.SceneName);
        }

        private void OnValidate()
        {
        }
    }
}
