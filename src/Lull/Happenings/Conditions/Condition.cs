/*
 * Base asset type for a yes/no check, answered by subclasses through IsMet.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.Conditions
{
    public abstract class Condition : ScriptableObject
    {
        public abstract bool IsMet();
    }
}
