/*
 * Factory asset that returns a new BinaryLowLevelSerializer on each call, so binary storage can
 * fill any LowLevelSerializerFactory slot.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    public class BinaryLowLevelSerializerFactory : LowLevelSerializerFactory
    {
        public override ILowLevelSerializer MakeLowLevesSerializer()
        {
            return new BinaryLowLevelSerializer();
        }
    }
}
