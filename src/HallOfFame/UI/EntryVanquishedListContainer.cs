/*
 * Lists an entry's defeated enemies in three groups, each item tagged with its VanquishedType:
 * normal first, then shared, then wounded. Any of the three collections may be null. When all
 * three are null or empty, the placeholder text stays and nothing is created. Otherwise the
 * placeholder is destroyed and one item is instantiated per enemy under this transform.
 */
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{

    public class EntryVanquishedListContainer : MonoBehaviour
    {
        [SerializeField]
        private VanquishedListItem listItemPrefab;
        [SerializeField]
        private Text txtNoVanquished;

        public void PopulateList(ICollection<SavedVanquishedEnemy> vanquishedEnemies
            , ICollection<SavedVanquishedEnemy> sharedVanquishedEnemies
            , ICollection<SavedVanquishedEnemy> woundedVanquishedEnemies)
        {
            // The placeholder is removed only when at least one group has something to show. One
            // non-empty group is enough.
            if ((vanquishedEnemies == null || vanquishedEnemies.Count == 0) 
                && (sharedVanquishedEnemies == null || sharedVanquishedEnemies.Count == 0)
                && (woundedVanquishedEnemies == null || woundedVanquishedEnemies.Count == 0))
            {
                return;
            }

            Destroy(txtNoVanquished.gameObject);

            // Each group is checked separately, because the others may be non-empty while this one
            // is null.
            if (vanquishedEnemies != null)
            {
                foreach (var v in vanquishedEnemies)
                {
                    CreateListItem(v, VanquishedType.Normal);
                }
            }

            if (sharedVanquishedEnemies != null)
            {
                foreach (var sv in sharedVanquishedEnemies)
                {
                    CreateListItem(sv, VanquishedType.Shared);
                }
            }

            if (woundedVanquishedEnemies != null)
            {
                foreach (var wv in woundedVanquishedEnemies)
                {
                    CreateListItem(wv, VanquishedType.Wounded);
                }
            }

        }

        /// <summary>
        /// Passes the enemy's name key and count, plus the group type so the item can show which
        /// kind of defeat it was.
        /// </summary>
        private void CreateListItem(SavedVanquishedEnemy vanquished, VanquishedType vanquishedType)
        {
            var renderedItem = Instantiate(listItemPrefab, this.transform);
            renderedItem.SetVanquished(vanquished.NameLocKey, vanquished.Quantity, vanquishedType);
        }
        private void OnValidate()
        {
            
        }
    }
}
