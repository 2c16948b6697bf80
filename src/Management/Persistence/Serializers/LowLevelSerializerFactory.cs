/*
 * Base factory asset; each concrete subclass chooses which low-level serializer format to create.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    public abstract class LowLevelSerializerFactory : ScriptableObject
    {
        public abstract ILowLevelSerializer MakeLowLevesSerializer();
    }
}
