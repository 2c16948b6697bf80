/*
 * Keeps the raw JSON text from a read and turns it into an object of the requested type when
 * asked.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Read data converter for Json files
    /// </summary>
    public class JsonReadDataConverter : IReadDataConverter
    {
        private string readData;

        public JsonReadDataConverter(string readData)
        {
            this.readData = readData;
        }

        public T ConvertData<T>()
        {
            // Each call parses the text again and returns a new instance.
            return JsonUtility.FromJson<T> (readData);
        }
    }
}
