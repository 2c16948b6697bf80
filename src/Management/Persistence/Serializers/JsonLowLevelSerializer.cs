using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Manages read/write operation on file for custom objects from/to Json.
    /// </summary>
    public class JsonLowLevelSerializer : ILowLevelSerializer
    {
        private bool prettyPrint;

        public JsonLowLevelSerializer(bool prettyPrint)
        {
            this.prettyPrint = prettyPrint;
        }

        public SerializedReadData Read(string gameFullPath)
        {
            // Throws if the file is missing. Parsing is deferred until ConvertData is called.
            string readData = File.ReadAllText(gameFullPath);

            JsonReadDataConverter readDataConverter = new JsonReadDataConverter(readData);

            // Reports the running build's version, not a version read from the file.
            return new SerializedReadData(Application.version, readDataConverter);
        }

        public void Write(string gameFullPath, object objToWrite)
        {
            //Hey! You can't serialize a class that is not mark as Serializable! Use classes annotated with [Serializable] as structured serialization targets;
            string writeData = JsonUtility.ToJson(objToWrite, prettyPrint);
            // Overwrites the whole file in one call, creating it if absent. The directory must
            // already exist.
            File.WriteAllText(gameFullPath, writeData);
        }
    }
}
