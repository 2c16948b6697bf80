/*
 * Caps a grid layout's constraint count at the count set in the editor, so fewer choices take
 * fewer columns or rows.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI
{

    [RequireComponent(typeof(GridLayoutGroup))]
    public class GridChoiceContainer : MonoBehaviour
    {
        private GridLayoutGroup grid;
        private int defaultGridConstraintSize;

        public void Resize(int elementsCount)
        {                                    
            // E.g. with a default of 4, 2 elements give 2 and 7 elements give 4. Needs Awake to
            // have captured the default.
            grid.constraintCount = Mathf.Min(elementsCount, defaultGridConstraintSize);
        }

        private void Awake()
        {
            grid = GetComponent<GridLayoutGroup>();
            defaultGridConstraintSize = grid.constraintCount;
        }


    }
}
