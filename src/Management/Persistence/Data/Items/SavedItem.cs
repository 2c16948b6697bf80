/*
 * Abstract serializable base for saved items; its item id field is protected and serialized, so
 * every derived saved item shares it.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data.Items
{
    [System.Serializable]
    public abstract class SavedItem
    {
        [SerializeField]
        protected string itemId;

        public SavedItem(string itemId)
        {
            ItemId = itemId;
        }

        public string ItemId { get => itemId; protected set => itemId = value; }
    }
}
