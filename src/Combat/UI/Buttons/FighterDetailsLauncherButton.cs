/*
 * Button that opens a fighter details screen for the character a fighter UI currently shows.
 * InitFighterUI sets the button's initial visibility and subscribes to the fighter UI's load and
 * unload events, which show or hide the button's own GameObject. A click calls Launch, which
 * instantiates the details prefab with the character and the position tracker.
 */
using Vellezo.Rlcs.Combat.Fighters.Details;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Buttons
{
    [RequireComponent(typeof(Button))]
    public class FighterDetailsLauncherButton : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Fighter details screen prefab")]
        private MainFighterDetails detailsPrefab;
        
        
        private Button btn;
        private FighterUI fighterUI; // Forward reference
        private FighterUIPositionTracker positionTracker; // Forward reference


        public void InitFighterUI(FighterUI fighterUI, FighterUIPositionTracker positionTracker)
        {
            this.fighterUI = fighterUI;

            if (fighterUI.CurrentCharacter is not null)
            {
                ChangeEnabling(true);
            }
            else
            {
                ChangeEnabling(false);
            }
            
            // Hiding deactivates the GameObject but leaves these subscriptions live, so a later
            // Loaded event shows the button again.
            fighterUI.Loaded += FighterUI_Loaded;
            fighterUI.Unloaded += FighterUI_Unloaded;

            this.positionTracker = positionTracker;
        }


        public void Launch()
        {
            // A click while no character is loaded opens nothing.
            if (fighterUI.CurrentCharacter is not null)
            {
                var details = Instantiate(detailsPrefab);
                details.DisplayCharacter(fighterUI.CurrentCharacter, positionTracker);
            }
        }


        // Unity methods ///////////////////////////////////////////////////////////////
        private void Awake()
        {
            btn = GetComponent<Button>();
            btn.onClick.AddListener(Launch);
        }


        private void OnDestroy()
        {
            // Skipped when InitFighterUI was never called. Otherwise the handlers are detached so
            // the fighter UI does not keep calling into a destroyed button.
            if (fighterUI != null)
            {
                fighterUI.Loaded -= FighterUI_Loaded;
                fighterUI.Unloaded -= FighterUI_Unloaded;
            }
        }


        private void OnValidate()
        {
        }


        // Class method ///////////////////////////////////////////////////////////////
        private void FighterUI_Loaded(object sender, System.EventArgs e)
        {
            ChangeEnabling(true);
        }


        private void FighterUI_Unloaded(object sender, System.EventArgs e)
        {
            ChangeEnabling(false);
        }


        private void ChangeEnabling(bool enable)
        {
            gameObject.SetActive(enable);
        }
    }
}
