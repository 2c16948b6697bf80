/*
 * Decides whether collecting from a tile starts a settlement happening, and what action runs. It
 * checks the tile's type against the settlement type, rolls the configured chance, and picks a
 * happening from a picker that holds both the session-specific happenings and the fixed universal
 * set. InitPicker has to be called before GetAction, which reads the picker.
 */
using Vellezo.Rlcs.Foraging.SettlementHappenings;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Foraging
{
    public class SettlementProcessor : MonoBehaviour
    {
        [SerializeField]
        [Range(0f, 1f)]
        [Tooltip("Chance that a settlement happening will trigger when collecting from a settlement")]
        private float happeningChance;

        [SerializeField]
        [Tooltip("Chance that a settlement happening will trigger when collecting from a settlement")]
        private TileType settlementTileType;

        [SerializeField]
        [Tooltip("Universal settlements happenings, not tied to a specific campaign or phase")]
        private SettlementHappeningSet fixedHappenings;

        private SettlementHappeningPicker picker;

        private IUsedHappenings foragingUsedHappenings;

        /// <summary>
        /// Adds the fixed universal happenings to the picker it is given. The same picker object
        /// then holds both sets.
        /// </summary>
        public void InitPicker(SettlementHappeningPicker picker, IUsedHappenings foragingUsedHappenings)
        {
            this.picker = picker;
            this.foragingUsedHappenings = foragingUsedHappenings;

            this.picker.AddHappenings(fixedHappenings);
        }

        public bool HasSettlementHappening(Tile tile)
        {
            // The && stops early, so no random roll is spent on tiles that are not settlements.
            return IsSettlement(tile) && RandomLocator.RandomGenerator.Roll(happeningChance);
        }

        public bool IsSettlement(Tile tile)
        {
            return tile.IsOfTileType(settlementTileType);
        }

        public UnityAction GetAction(UnityAction defaultAction)
        {
            // The happening is chosen now, when the action is built, not when it runs. If the
            // picker returns none, the caller's default action is returned unchanged.
            var happening = picker.PickHappening(foragingUsedHappenings);
            if (happening != null)
            {
                return () =>
                {
                    happening.Play(foragingUsedHappenings);
                };
            }
            return defaultAction;
        }

        private void OnValidate()
        {

        }
    }
}
