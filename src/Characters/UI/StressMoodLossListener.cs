using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Combat.UI.Messages;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI
{
    public class StressMoodLossListener : MonoBehaviour
    {
        [SerializeField, Autohook]
        [Tooltip("Displays the mood variation due to stress")]
        private PlayerVariationPopup moodLossPopupMaker;
        [SerializeField] private CondensedMessageTemplate moodChangeMessageMaker;

        private ActivityTracker activityTracker;

        private void Start()
        {
            activityTracker = PlayerLocator.GetPlayer().ActivityTracker;
            activityTracker.StressMoodLoss += ActivityTracker_StressMoodLoss;
        }

        private void OnDestroy()
        {
            if (activityTracker != null) {
                activityTracker.StressMoodLoss -= ActivityTracker_StressMoodLoss;
            }
        }

        private void ActivityTracker_StressMoodLoss(object sender, int loss)
        {
            string message = moodChangeMessageMaker.GetMoodMessage(-loss, TranslationLocator.Translator);
            moodLossPopupMaker.PublishMessage(message);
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
