/*
 * Shows or hides the ground difficulty panel. The difficulty shown is one minus the ground
 * coefficient, so a coefficient of 0.75 passes 0.25 to the readable formatter, and Hide clears the
 * text.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;


namespace Vellezo.Rlcs.Combat.UI.GroundCondition
{
    public class UnfavourableGround : MonoBehaviour
    {
		[SerializeField]
		private Text groundDifficulty;


        public void Show(float groundCoefficient)
        {
            groundDifficulty.text = ReadableValue.ReadableUnitTo100(1 - groundCoefficient);
            gameObject.SetActive(true);
        }


        public void Hide()
        {
            groundDifficulty.text = string.Empty;
            gameObject.SetActive(false);
        }
    }
}
