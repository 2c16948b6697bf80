/*
 * Wraps the Hall of Fame entries in a serializable object so the whole list can be written and
 * read as one unit, converting to HallOfFameList as a single type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Serializable class that holds the list of <see cref="HallOfFameEntry"/> instances.
    /// </summary>
    [Serializable]
    public class HallOfFameList
    {
        [SerializeField]
        private List<HallOfFameEntry> entries;

        public HallOfFameList(List<HallOfFameEntry> entries)
        {
            Entries = entries;
        }

        public List<HallOfFameEntry> Entries
        {
            get
            {
                return entries;
            }

            set
            {
                entries = value;
            }
        }
    }
}
