/*
 * Factory asset that produces JsonLowLevelSerializer instances, passing its inspector prettyPrint
 * flag on to each one.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Concrete factory for Json serialization
    /// </summary>
    public class JsonLowLevelSerializerFactory : LowLevelSerializerFactory
    {
        /// <summary>
        /// When true, written JSON is indented for readability, which makes the files larger.
        /// </summary>
        [SerializeField]
        private bool prettyPrint;

        public override ILowLevelSerializer MakeLowLevesSerializer()
        {
            return new JsonLowLevelSerializer(prettyPrint);
        }
    }
}
