using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Equipment.Armors;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class ArmorEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [Header("Options"), SerializeField] private ArmorEnhancementUI defaultEnhancement;
        [SerializeField] private ArmorEnhancementUI level1Enhancement;
        [SerializeField] private ArmorEnhancementUI level2Enhancement;
        [SerializeField] private ArmorEnhancementUI level3Enhancement;

        [Header("Comparison"), SerializeField]
        private ArmorDetailsLabelSet armorLabelSet;
        [SerializeField] private ItemPairComparison comparison;

        private ArmorEnhancementContainer enhancementContainer;
        private IEnhancementPointsTracker pointsTracker;

        public void Init(IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;
            enhancementContainer = new ArmorEnhancementContainer(defaultEnhancement.ContainedArmor, pointsTracker);

            defaultEnhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level1Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level2Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);
            level3Enhancement.Init(enhancementContainer.Enhancement, armorLabelSet, comparison);

            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        private void OnDestroy()
        {
            if (pointsTracker != null) {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            defaultEnhancement.PointsAvailableChanged();
            level1Enhancement.PointsAvailableChanged();
            level2Enhancement.PointsAvailableChanged();
            level3Enhancement.PointsAvailableChanged();
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
