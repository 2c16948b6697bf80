/*
 * Unity asset, created from the Rlcs/Combat/Tooltips/Data/Stats menu, that holds localization keys
 * for the names and descriptions of health, stance and fatigue. Each key is a private serialized
 * field edited in the Inspector and exposed to code through a read-only property. It stores keys,
 * not text, so a reader still has to pass them through the localizer.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data
{
    /// <summary>
    /// fileName is the default name Unity proposes for a new asset made from this menu entry.
    /// </summary>
    [CreateAssetMenu(fileName = "StatsTooltipData", menuName = "Rlcs/Combat/Tooltips/Data/Stats")]
    public class StatsTooltipData : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Localization key of the Health name")]
        private string healthName;
        [SerializeField]
        [Tooltip("Localization key of the Health description")]
        private string healthDescription;
        [SerializeField]
        [Tooltip("Localization key of the Stance name")]
        private string stanceName;
        [SerializeField]
        [Tooltip("Localization key of the Stance description")]
        private string stanceDescription;
        [SerializeField]
        [Tooltip("Localization key of the Fatigue name")]
        private string fatigueName;
        [SerializeField]
        [Tooltip("Localization key of the Fatigue description")]
        private string fatigueDescription;

        /// <summary>
        /// The properties return the stored keys as they are, with no localization or checks.
        /// </summary>
        public string HealthName => healthName;
        public string HealthDescription => healthDescription;
        public string StanceName => stanceName;
        public string StanceDescription => stanceDescription;
        public string FatigueName => fatigueName;
        public string FatigueDescription => fatigueDescription;
    }
}
