/*
 * Writes an object to a file with BinaryFormatter and reads it back through a binder that refuses
 * any type outside a small allowed set. The result is wrapped with the running application version
 * for the caller to convert. Write sets no binder, so only reading is restricted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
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
                // The binder is asked about every type named in the stream. Any refused type makes
                // Deserialize throw a SerializationException, and Read fails with it.
                readData = new BinaryFormatter { Binder = new SavedDataBinder() }.Deserialize(file);
            }

            // Application.version is the running game's version, not one taken from the file.
            return new SerializedReadData(Application.version, new SimpleReadDataConverter(readData));
        }

        public void Write(string gameFullPath, object objToWrite)
        {
            using (FileStream file = File.Create(gameFullPath))
            {
                new BinaryFormatter().Serialize(file, objToWrite);
            }
        }

        /// <summary>
        /// Lets a file name only the game's own [Serializable] types, plain values, and lists and arrays of them.
        /// </summary>
        private class SavedDataBinder : SerializationBinder
        {
            /// <summary>
            /// Allowed game types must come from the assembly that holds this serializer.
            /// </summary>
            private static readonly Assembly gameAssembly = typeof(BinaryLowLevelSerializer).Assembly;

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Names are resolved only through KnownAssembly. Because throwOnError is false, an
                // unknown name yields null and is rejected below.
                Type type = Type.GetType(typeName + ", " + assemblyName, KnownAssembly, null, false);
                if (type == null || !IsSavedData(type))
                {
                    throw new SerializationException("Not a saved data type: " + typeName + ", " + assemblyName);
                }

                return type;
            }

            private static Assembly KnownAssembly(AssemblyName name)
            {
                if (name.Name == gameAssembly.GetName().Name)
                {
                    return gameAssembly;
                }

                // The name mscorlib and the current core library both map to the running core
                // library. Any other assembly returns null.
                return name.Name == "mscorlib" || name.Name == typeof(object).Assembly.GetName().Name ? typeof(object).Assembly : null;
            }

            private static bool IsSavedData(Type type)
            {
                if (type.IsArray)
                {
                    return IsSavedData(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    // Generic types are allowed only when they are List<T>, so a Dictionary is
                    // refused; for example, List<int[]> passes because int[] and int both pass.
                    return type.GetGenericTypeDefinition() == typeof(List<>) && IsSavedData(type.GetGenericArguments()[0]);
                }

                return type.IsPrimitive || type == typeof(string) || (type.Assembly == gameAssembly && type.IsSerializable);
            }
        }
    }
}
