/*
 * Hooks the help button to the assigned help runner's Run method when the component wakes.
 */
using Vellezo.Rlcs.Manual;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.UI
{
    public class ForagingHelp : MonoBehaviour
    {
        [SerializeField] private Button btnHelp;
        [SerializeField] private ForagingHelpRunner helpRunner;
        
        private void Awake()
        {
            // Awake runs once per component instance, so the listener is registered once.
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        private void OnValidate()
        {
            
        }
    }
}
