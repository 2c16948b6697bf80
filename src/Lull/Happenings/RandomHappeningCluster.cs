/*
 * Editor-created asset grouping several happenings in one array. The getter returns the serialized
 * array itself rather than a copy, so writes through it change the asset's in-memory content.
 */
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Happenings
{
    [CreateAssetMenu(fileName = "RandomHappeningCluster", menuName = "Rlcs/Happenings/Cluster")]
    public class RandomHappeningCluster : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Happenings belonging to this blog")]
        private Happening[] happenings;

        public Happening[] Happenings { get => happenings; }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
