/*
 * Bundles the result of a low-level read: a version string and a converter that turns the raw data
 * into a typed object when asked. Both values are fixed at construction.
 */
using System;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Holds the data of a read operation.
    /// </summary>
    public class SerializedReadData
    {
        /// <summary>
        /// With the JSON serializer this is the running application's version at read time, not a
        /// value taken from the file.
        /// </summary>
        private string version;

        private IReadDataConverter dataConverter;

        public SerializedReadData(string version, IReadDataConverter dataConverter)
        {
            this.Version = version;
            this.DataConverter = dataConverter;
        }

        public string Version
        {
            get
            {
                return version;
            }

            private set
            {
                version = value;
            }
        }

        public IReadDataConverter DataConverter
        {
            get
            {
                return dataConverter;
            }

            private set
            {
                dataConverter = value;
            }
        }
    }
}
