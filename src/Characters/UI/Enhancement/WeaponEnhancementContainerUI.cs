using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    /// <summary>
    /// Connects four weapon enhancement options, a default and three levels, to a single weapon
    /// enhancement container and the shared points tracker. Init builds the container from the
    /// weapon held by the default option. It then hands the same enhancement object, label set and
    /// comparison panel to all four option UIs, so they read and change one shared state. A points
    /// change refreshes all four options. ApplyEnhancement needs Init to have run first.
    /// </summary>
    public class WeaponEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [Header("Options")]
        [SerializeField] private WeaponEnhancementUI defaultEnhancement;
        [SerializeField] private WeaponEnhancementUI level1Enhancement;
        [SerializeField] private WeaponEnhancementUI level2Enhancement;
        [SerializeField] private WeaponEnhancementUI level3Enhancement;

        [Header("Comparison")]
        [SerializeField] private WeaponDetailsLabelSet weaponLabelSet;
        [SerializeField] private ItemPairComparison comparison;
        
        private WeaponEnhancementContainer enhancementContainer;
        private IEnhancementPointsTracker pointsTracker;
        
        public void Init(IEnhancementPointsTracker pointsTracker)
        {
            // The parameter shadows the field, so the field is assigned through `this.`.
            this.pointsTracker = pointsTracker;
            
            // Only the default option's weapon seeds the container. The level options never supply
            // their own weapons here.
            enhancementContainer = new WeaponEnhancementContainer(defaultEnhancement.ContainedWeapon, pointsTracker);

            // All four options get the same enhancement instance, so choosing a level in one
            // option is seen by the others.
            defaultEnhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level1Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level2Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);
            level3Enhancement.Init(enhancementContainer.Enhancement, weaponLabelSet, comparison);

            pointsTracker.Changed += PointsTracker_Changed;
        }
        
        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        private void OnDestroy()
        {
            // The tracker is null when Init was never called, so the unsubscribe is skipped.
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            // Every option is refreshed because the shared points total decides which levels are
            // still affordable.
            defaultEnhancement.PointsAvailableChanged();
            level1Enhancement.PointsAvailableChanged();
            level2Enhancement.PointsAvailableChanged();
            level3Enhancement.PointsAvailableChanged();
        }
        
        private void OnValidate()
        {
        }

    }
}
