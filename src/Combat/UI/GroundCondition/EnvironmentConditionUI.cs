/*
 * Mirrors one Side's ground state: the enclosed image is active exactly when the side is enclosed,
 * and the unfavourable-ground display shows the slope coefficient when the ground is unfavourable
 * and is hidden otherwise.
 */
using Vellezo.Rlcs.Combat.Fighters;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.GroundCondition
{
    public class EnvironmentConditionUI : MonoBehaviour
    {
        [SerializeField]
        private Image enclosedImage;

        [SerializeField]
        private UnfavourableGround unfavourableGroundDisplay;

        public void SetSideInfo(Side side)
        {
            enclosedImage.gameObject.SetActive(side.Enclosed);

            if (side.IsUnfavourableGround)
            {
                this.unfavourableGroundDisplay.Show(side.SlopeCoefficient);
                return;
            }
            this.unfavourableGroundDisplay.Hide();
        }
    }
}
