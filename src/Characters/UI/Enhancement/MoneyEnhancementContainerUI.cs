/*
 * Connects the money enhancement option to the shared enhancement-points tracker. Init must run
 * before ApplyEnhancement. It stores the tracker, builds the container through the factory, binds
 * the UI to the container's enhancement, and subscribes so the UI refreshes whenever the available
 * points change.
 */
using System;
using Vellezo.Rlcs.Characters.Enhancement;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class MoneyEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [SerializeField] private IncreasableEnhancementUI moneyEnhancementUI;
        [SerializeField] private MoneyEnhancementContainerFactory containerFactory;
        
        private IEnhancementPointsTracker pointsTracker;
        private MoneyEnhancementContainer enhancementContainer;

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;
            
            // The container is built around the same tracker, so spending here changes the points
            // seen by other panels that use the same tracker.
            enhancementContainer = containerFactory.MakeMoneyEnhancementContainer(pointsTracker);
            moneyEnhancementUI.Init(enhancementContainer.Enhancement);
            pointsTracker.Changed += PointsTracker_Changed;
        }
        
        /// <summary>
        /// Throws if Init has not run, because the container is only created there.
        /// </summary>
        public void ApplyEnhancement(IPlayer player)
        {
            enhancementContainer.ApplyEnhancement(player);
        }

        private void OnDestroy()
        {
            // The tracker is null when Init was never called, so there is nothing to unsubscribe
            // from.
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }
        
        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            moneyEnhancementUI.PointsAvailableChanged();
        }

        private void OnValidate()
        {
        }

    }
}
