/*
 * Pairs an ActivityType with a quantity in a Unity-serializable form. The values are fixed at
 * construction because the setters are private, and the serializer persists the backing fields
 * rather than the properties.
 */
using Vellezo.Rlcs.Characters.Trackers;
using System;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Persisted version of ActivityInfo
    /// </summary>
    [Serializable]
    public class SavedActivityData
    {
        [UnityEngine.SerializeField]
        private ActivityType activityType;

        /// <summary>
        /// A plain count with no range check, so zero or negative values pass through unchanged.
        /// </summary>
        [UnityEngine.SerializeField]
        private int quantity;

        public SavedActivityData(ActivityType activityType, int quantity)
        {
            ActivityType = activityType;
            Quantity = quantity;
        }

        public ActivityType ActivityType
        {
            get
            {
                return activityType;
            }

            private set
            {
                activityType = value;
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
