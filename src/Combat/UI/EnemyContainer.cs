/*
 * Mirrors a fighter UI for the enemy side. It swaps image and data, flips the image and name
 * pivot, moves effects and alignment to the upper right, and marks damage popups as enemy. It also
 * wires the shared wounded popup and the target selector to that UI.
 */
using Vellezo.Rlcs.Combat.UI.Messages;
using Vellezo.Rlcs.Combat.UI.Targeting;
using UnityEngine;
using static UnityEngine.TextAnchor;

namespace Vellezo.Rlcs.Combat.UI
{
    public class EnemyContainer : MonoBehaviour, IFighterContainer
    {
        [SerializeField]
        private TargetSelector targetSelector;
        [SerializeField]
        private SeriouslyWoundedPopup seriouslyWoundedPopupMaker;
        
        public void SetUp(FighterUI fighterUI)
        {
            fighterUI.SwitchImagesAndData();
            fighterUI.FlipImage();
            fighterUI.FlipNameHorizontalPivot();
            fighterUI.EffectsDisplayToRightSide();
            fighterUI.AlignOverviewGroup(UpperRight);
            fighterUI.AlignName(UpperRight);
            fighterUI.SetDamagePopupAsEnemy();
            fighterUI.SetSeriouslyWoundedPopupMaker(seriouslyWoundedPopupMaker);
            targetSelector.InitFighterUI(fighterUI);
        }
    }
}
