/*
 * Records one kind of decoration by its id together with how many of it are held, in a
 * Unity-serializable form with values fixed at construction. Lists of these make up a decorations
 * case, which both the saved game and Hall of Fame entries carry.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Serializable class that holds individual decoration info
    /// </summary>
    [Serializable]
    public class SavedDecoration
    {
        [SerializeField]
        private string decorationId;

        /// <summary>
        /// Count of this decoration; not validated here.
        /// </summary>
        [SerializeField]
        private int quantity;

        /// <summary>
        /// Creates an instance
        /// </summary>
        /// <param name="decorationId"></param>
        /// <param name="quantity"></param>
        public SavedDecoration(string decorationId, int quantity)
        {
            DecorationId = decorationId;
            Quantity = quantity;
        }

        public string DecorationId
        {
            get
            {
                return decorationId;
            }

            private set
            {
                decorationId = value;
            }
        }

        public int Quantity
        {
            get
            {
                return quantity;
            }

            private set
            {
                quantity = value;
            }
        }
    }
}
