/*
 * Fills this object with one list item per player decoration, in the order
 * RetrieveOrderedDecorations returns them.
 */
using Vellezo.Rlcs.Characters.Decorations;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DecorationListContainer : MonoBehaviour
    {
        [SerializeField]
        DecorationListItem listItemPrefab;
        [SerializeField]
        Text txtNoDecorations;

        private void Awake()
        {
            // Read once, when the list is created, so decorations gained later do not appear until
            // a new list is built.
            var decorations = PlayerLocator.GetPlayer().DecorationsCase.RetrieveOrderedDecorations();
            if (!decorations.Any()) return; // decorations list remains empty
            Destroy(txtNoDecorations.gameObject); // remove the placeholder text

            foreach (DecorationRow decoration in decorations)
            {
                // Items are parented to this transform in enumeration order.
                var listItem = Instantiate(listItemPrefab, transform);
                listItem.SetDecoration(decoration);
            }
        }

        private void OnValidate()
        {

        }
    }
}
