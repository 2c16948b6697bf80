using Vellezo.Rlcs.Characters.Enhancement;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class AttributeEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [SerializeField] private IncreasableEnhancementUI strEnhancement;
        [SerializeField] private IncreasableEnhancementUI edrEnhancement;
        [SerializeField] private IncreasableEnhancementUI conEnhancement;
        [SerializeField] private IncreasableEnhancementUI qckEnhancement;
        [SerializeField] private IncreasableEnhancementUI crdEnhancement;
        [SerializeField] private IncreasableEnhancementUI chaEnhancement;
        [SerializeField] private IncreasableEnhancementUI awaEnhancement;
        [SerializeField] private IncreasableEnhancementUI intEnhancement;

        [Space(10), SerializeField] private AttributeEnhancementContainerFactory attrContainerFactory;

        private AttributeEnhancementContainer attrContainer;
        private IEnhancementPointsTracker pointsTracker;

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;

            attrContainer = attrContainerFactory.MakeAttributeEnhancementContainer(pointsTracker);

            strEnhancement.Init(attrContainer.StrEnhancement);
            edrEnhancement.Init(attrContainer.EdrEnhancement);
            conEnhancement.Init(attrContainer.ConEnhancement);
            qckEnhancement.Init(attrContainer.QckEnhancement);
            crdEnhancement.Init(attrContainer.CrdEnhancement);
            chaEnhancement.Init(attrContainer.ChaEnhancement);
            awaEnhancement.Init(attrContainer.AwaEnhancement);
            intEnhancement.Init(attrContainer.IntEnhancement);

            pointsTracker.Changed += PointsTracker_Changed;
        }

        public void ApplyEnhancement(IPlayer player)
        {
            attrContainer.ApplyEnhancement(player);
        }

        private void OnDestroy()
        {
            if (pointsTracker != null) {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            strEnhancement.PointsAvailableChanged();
            edrEnhancement.PointsAvailableChanged();
            conEnhancement.PointsAvailableChanged();
            qckEnhancement.PointsAvailableChanged();
            crdEnhancement.PointsAvailableChanged();
            chaEnhancement.PointsAvailableChanged();
            awaEnhancement.PointsAvailableChanged();
            intEnhancement.PointsAvailableChanged();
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
