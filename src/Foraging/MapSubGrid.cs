/*
 * Describes one square block of the foraging map by its inclusive bottom-left and top-right
 * corners. Map uses its centre to decide whether the block may hold a settlement, and asks it for
 * a random position to place a resource.
 */
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    internal class MapSubGrid
    {
        private Vector2 bottomLeft;
        private Vector2 topRight;
        private bool allowSettlement;

        public MapSubGrid(Vector2 bottomLeft, Vector2 topRight, bool allowSettlement = false)
        {
            BottomLeft = bottomLeft;
            TopRight = topRight;
            AllowSettlement = allowSettlement;
        }

        public Vector2 BottomLeft
        {
            get { return bottomLeft; }
            private set { bottomLeft = value; }
        }

        public Vector2 TopRight
        {
            get { return topRight; }
            private set { topRight = value; }
        }

        public Vector2 Center
        {
            // For corners (−10, −15) and (−6, −11), the centre is (−8, −13).
            get { return (topRight + bottomLeft) / 2; }
        }

        public bool AllowSettlement {
            get { return allowSettlement; }
            set { allowSettlement = value; }
        }

        public Vector2 SelectPositionWithin()
        {
            IRandom random = RandomLocator.RandomGenerator;

            // The border cells of the block are left out: for x from −10 to −6, the roll is
            // between −9 and −7. Rounding turns the float corners into the integer bounds
            // RollInterval takes.
            int x = random.RollInterval(Mathf.RoundToInt(bottomLeft.x + 1), Mathf.RoundToInt(topRight.x - 1));
            int y = random.RollInterval(Mathf.RoundToInt(bottomLeft.y + 1), Mathf.RoundToInt(topRight.y - 1));
            return new Vector2(x, y);
        }
    }
}
