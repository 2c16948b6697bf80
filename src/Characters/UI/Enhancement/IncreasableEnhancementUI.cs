/*
 * Shows one numeric enhancement with increase and decrease buttons. Init stores the enhancement
 * and refreshes the view. PointsAvailableChanged re-reads the value, the cost and both button
 * states, so the view keeps no state of its own.
 */
using Vellezo.Rlcs.Characters.Enhancement;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class IncreasableEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        [SerializeField] private Text txtValue;
        [SerializeField] private Text txtCost;
        [SerializeField] private Button btnIncrease;
        [SerializeField] private Button btnDecrease;

        private IIncreasableEnhancement enhancement;

        public void Init(IIncreasableEnhancement enhancement)
        {
            this.enhancement = enhancement;
            PointsAvailableChanged();
        }

        public void PointsAvailableChanged()
        {
            txtValue.text = enhancement.EnhancedValue.ToString();
            txtCost.text = enhancement.GetCost().ToString();
            btnIncrease.interactable = enhancement.CanIncrease();
            btnDecrease.interactable = enhancement.CanDecrease();
        }

        private void Awake()
        {
            // The lambdas read the field at click time, so Init must run before any click; Awake
            // wires the buttons only once.
            btnIncrease.onClick.AddListener(() => enhancement.Increase());
            btnDecrease.onClick.AddListener(() => enhancement.Decrease());
        }

        private void OnValidate()
        {
        }
    }
}
