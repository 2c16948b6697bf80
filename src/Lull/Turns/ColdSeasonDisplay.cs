/*
 * Shows its own GameObject only while the cold season lasts. It syncs with the tracker's current
 * state in Awake and then follows ColdSeasonChanged.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Turns
{
    public class ColdSeasonDisplay : MonoBehaviour
    {

        [SerializeField] private ColdSeasonTracker coldSeasonTracker;

        /// <summary>
        /// The handler is subscribed in Awake rather than OnEnable because it deactivates this
        /// object, and the object must still receive the event to switch itself back on.
        /// </summary>
        private void Awake()
        {
            ActivateDisplay(coldSeasonTracker.IsColdSeason);
            coldSeasonTracker.ColdSeasonChanged += ColdSeasonTracker_ColdSeasonChanged;
        }

        private void OnDestroy()
        {
            coldSeasonTracker.ColdSeasonChanged -= ColdSeasonTracker_ColdSeasonChanged;
        }

        private void ColdSeasonTracker_ColdSeasonChanged(object sender, bool e)
        {
            ActivateDisplay(e);
        }

        private void ActivateDisplay(bool isColdSeason)
        {
            gameObject.SetActive(isColdSeason);
        }

        private void OnValidate()
        {

        }
    }
}
