/*
 * Reads or writes one object graph per file with BinaryFormatter; the read result is wrapped with
 * a version and a converter for the caller.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

#pragma warning disable SYSLIB0011
namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Manages read/write operation on file for [Serializable] objects from/to binary.
    /// </summary>
    public class BinaryLowLevelSerializer : ILowLevelSerializer
    {
        public SerializedReadData Read(string gameFullPath)
        {
            object readData;
            using (FileStream file = File.OpenRead(gameFullPath))
            {
                readData = new BinaryFormatter().Deserialize(file);
            }

            // The version given is the running application's, not one stored in the file.
            return new SerializedReadData(Application.version, new SimpleReadDataConverter(readData));
        }

        public void Write(string gameFullPath, object objToWrite)
        {
            // File.Create replaces any existing file at that path.
            using (FileStream file = File.Create(gameFullPath))
            {
                new BinaryFormatter().Serialize(file, objToWrite);
            }
        }
    }
}
