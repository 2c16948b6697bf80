using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting
{
    /// <summary>
    /// Asset-based source of loot. Each MakeLoot call produces the loot on demand.
    /// </summary>
    public abstract class LootMaker : ScriptableObject
    {
        /// <summary>
        /// Creates the loot.
        /// </summary>
        public abstract ILoot MakeLoot();
    }
}
