/*
 * Top-level lull menu that switches between itself and five sub-boards: training, workout, shop,
 * idle and misc. Each button hides this board and the help button, then opens its sub-board. The
 * sub-board's back button later calls Open here, which shows both again. The help button is
 * therefore visible only while this board is, and it runs the help presentation through
 * LullHelpRunner.
 */
using Vellezo.Rlcs.Manual;

using UnityEngine;
using UnityEngine.UI;
namespace Vellezo.Rlcs.Lull.UI
{
    public class MainDecisionBoard : MonoBehaviour, IBoard
    {
        [Header("Training")]
        [SerializeField] private Button btnTraining;
        [SerializeField] private SubBoard trainingContainer;

        [Header("Workout")]
        [SerializeField] private Button btnWorkout;
        [SerializeField] private SubBoard workoutContainer;

        [Header("Shop")]
        [SerializeField] private Button btnShop;
        [SerializeField] private SubBoard shopContainer;

        [Header("Idle")]
        [SerializeField] private Button btnIdle;
        [SerializeField] private SubBoard idleContainer;

        [Header("Misc")]
        [SerializeField] private Button btnMisc;
        [SerializeField] private SubBoard miscContainer;

        [Space(10)]
        [Header("Help")]
        [SerializeField, Tooltip("This button triggers the Help \"presentation\" for the Lull canvas")]
        private Button btnHelp;
        [SerializeField, Tooltip("Executes the help")]
        private LullHelpRunner helpRunner;

        /// <summary>
        /// The help button is toggled separately from this object, so both Open and Close must keep
        /// handling it.
        /// </summary>
        public void Open()
        {
            gameObject.SetActive(true);
            btnHelp.gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
            btnHelp.gameObject.SetActive(false);
        }

        /// <summary>
        /// Listeners are added once in Awake, so re-enabling the board adds no duplicates.
        /// </summary>
        private void Awake()
        {
            btnTraining.onClick.AddListener(OpenTraining);
            btnWorkout.onClick.AddListener(OpenWorkout);
            btnShop.onClick.AddListener(OpenShop);
            btnIdle.onClick.AddListener(OpenIdle);
            btnMisc.onClick.AddListener(OpenMisc);
            btnHelp.onClick.AddListener(RunHelp);
        }

        private void OpenTraining() => OpenSubBoard(trainingContainer);

        private void OpenWorkout() => OpenSubBoard(workoutContainer);

        private void OpenShop() => OpenSubBoard(shopContainer);

        private void OpenIdle() => OpenSubBoard(idleContainer);

        private void OpenMisc() => OpenSubBoard(miscContainer);

        private void RunHelp() => helpRunner.Run();

        /// <summary>
        /// Close runs first, hiding this board and the help button before the target opens, so only
        /// one board is active.
        /// </summary>
        private void OpenSubBoard(IBoard subBoard)
        {
            Close();
            subBoard.Open();
        }


        private void OnValidate()
        {

        }
    }
}
