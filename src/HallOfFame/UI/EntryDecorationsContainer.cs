/*
 * Shows an entry's decorations as icon-and-quantity items. Each call destroys the items created by
 * the previous call, which are tracked in decorationsOnDisplay. It then instantiates one
 * EntryDecoration per row that DecorationsDictionary returns, in that order.
 */
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Common.Collections;
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Vellezo.Rlcs.HallOfFame.UI
{

    public class EntryDecorationsContainer : MonoBehaviour
    {
        [Tooltip("Template prefab for each decoration in a hall of fame entry")]
        [SerializeField]
        private EntryDecoration entryDecorationPrefab;

        /// <summary>
        /// Null until the first PopulateDecorations call, which is why the clearing step checks for
        /// null.
        /// </summary>
        private ICollection<EntryDecoration> decorationsOnDisplay;

        public void PopulateDecorations(SavedDecorationsCase entryDecorations, DecorationsDictionary decorationsData)
        {
            // Clear previous items, if any
            if (decorationsOnDisplay != null)
            {
                foreach (var dec in decorationsOnDisplay)
                {
                    Destroy(dec.gameObject);
                }
            }

            // A fresh list is created after destroying, so it holds only the items built by this
            // call.
            decorationsOnDisplay = new List<EntryDecoration>();

            var orderedDecorationsData = decorationsData.TransformIntoOrderedRows(entryDecorations);

            foreach (var dec in orderedDecorationsData)
            {
                var renderedDecoration = Instantiate(entryDecorationPrefab, this.transform);

                // Each row supplies the decoration's icon and the quantity the entry holds.
                renderedDecoration.SetDecoration(dec.Decoration.Icon, dec.Quantity);

                decorationsOnDisplay.Add(renderedDecoration);
            }
        }
        private void OnValidate()
        {
            
        }
    }
}
