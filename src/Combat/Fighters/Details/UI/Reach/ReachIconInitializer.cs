/*
 * Asset pairing a sprite with a tooltip localization key for one reach comparison, read by
 * OpponentReachRow through ReachIconSelector.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    [CreateAssetMenu(fileName = "ReachIconInitializer", menuName = "Rlcs/Combat/Details/ReachIconInitializer")]
    public class ReachIconInitializer : ScriptableObject
    {
        [SerializeField]
        private Sprite image;

        [SerializeField]
        private string tooltipMessage;

        public Sprite Image { get => image; }
        public string TooltipMessage { get => tooltipMessage; }

        #region Private Methods

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
