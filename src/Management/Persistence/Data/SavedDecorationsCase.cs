using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Serializable class that holds a <see cref="List{SavedDecoration}"/>
    /// </summary>
    [Serializable]
    public class SavedDecorationsCase
    {
        /// <summary>
        /// No type here checks for two entries that share a decoration id.
        /// </summary>
        [SerializeField]
        private List<SavedDecoration> decorations;

        /// <summary>
        /// Creates an instance
        /// </summary>
        /// <param name="decorations"></param>
        public SavedDecorationsCase(List<SavedDecoration> decorations)
        {
            // The list is stored by reference, not copied. Later changes to the caller's list
            // appear in the case.
            Decorations = decorations;
        }

        public List<SavedDecoration> Decorations
        {
            get
            {
                return decorations;
            }

            private set
            {
                decorations = value;
            }
        }
    }
}
