/*
 * Fills a list with one instantiated item per decoration of an entry, in the row order given by
 * DecorationsDictionary. With no decorations, the placeholder text is left alone and nothing is
 * created. Otherwise the placeholder object is destroyed before the items are added under this
 * transform.
 */
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Common.Collections;
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    public class EntryDecorationVerboseList : MonoBehaviour
    {
        [SerializeField]
        private DecorationListItem listItemPrefab;
        [SerializeField]
        private Text txtNoDecorations;
        public void PopulateList(SavedDecorationsCase decorations, DecorationsDictionary decorationsData)
        {
            // A null case and a case with an empty Decorations collection are treated the same.
            if (decorations == null || decorations.Decorations.Count == 0)
            {
                return;
            }

            Destroy(txtNoDecorations.gameObject);

            var orderedDecorationsData = decorationsData.TransformIntoOrderedRows(decorations);

            foreach(var dec in orderedDecorationsData)
            {
                var renderedDec = Instantiate(listItemPrefab, this.transform);
                renderedDec.SetDecoration(dec);
            }

        }
        private void OnValidate()
        {
            
        }
    }
}
