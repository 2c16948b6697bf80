// Stand-in for the Unity engine: Unity's serialization rules, shared by JsonUtility, Instantiate and the asset loader.
// Serialized: instance fields that are public or [SerializeField], not readonly nor [NonSerialized], of a
// serializable type: primitives, string, enums, UnityEngine.Object references, [Serializable] classes and
// structs (not System ones, not abstract), and T[] / List<T> of those. Base class fields come first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        // Unity stops at this nesting depth of plain classes (so a class holding itself does not recurse forever).
        private const int MaxDepth = 10;

        private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Of(Type type)
        {
            lock (cache)
            {
                if (!cache.TryGetValue(type, out FieldInfo[] fields))
                {
                    var chain = new Stack<Type>();
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        chain.Push(t);
                    }
                    fields = chain
                        .SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        .Where(f => IsSerializable(f.FieldType))
                        .ToArray();
                    cache[type] = fields;
                }
                return fields;
            }
        }

        internal static bool IsObjectReference(Type type)
        {
            return typeof(Object).IsAssignableFrom(type);
        }

        // The element type of a T[] or List<T>, else null.
        private static Type ElementOf(Type type)
        {
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 ? type.GetElementType() : null;
            }
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }

        private static bool IsSerializable(Type type)
        {
            Type element = ElementOf(type);
            return element != null ? ElementOf(element) == null && IsSingleSerializable(element) : IsSingleSerializable(type);
        }

        private static bool IsSingleSerializable(Type type)
        {
            if (type.IsPrimitive)
            {
                return type != typeof(IntPtr) && type != typeof(UIntPtr);
            }
            return type == typeof(string) || type.IsEnum || IsObjectReference(type) || IsPlainData(type);
        }

        private static bool IsPlainData(Type type)
        {
            return !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters && !type.IsArray
                && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(type) && !IsObjectReference(type)
                && !(type.Namespace ?? "").StartsWith("System", StringComparison.Ordinal);
        }

        internal static object CreatePlain(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static IList MakeList(Type type, Type element, List<object> items)
        {
            IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
            for (int i = 0; i < items.Count; i++)
            {
                if (type.IsArray)
                {
                    list[i] = items[i];
                }
                else
                {
                    list.Add(items[i]);
                }
            }
            return list;
        }

        // Unity never leaves a serialized string, list or plain object null in an engine object: it makes empty ones.
        internal static void FillNulls(object target, int depth = 0)
        {
            foreach (FieldInfo field in Of(target.GetType()))
            {
                Type type = field.FieldType;
                object value = field.GetValue(target);
                if (value == null)
                {
                    if (type == typeof(string))
                    {
                        value = "";
                    }
                    else if (ElementOf(type) is Type element)
                    {
                        value = MakeList(type, element, new List<object>());
                    }
                    else if (IsPlainData(type) && !type.IsValueType && depth < MaxDepth)
                    {
                        value = CreatePlain(type);
                    }
                    field.SetValue(target, value);
                }
                if (value != null && IsPlainData(type) && !type.IsValueType && depth < MaxDepth)
                {
                    FillNulls(value, depth + 1);
                }
            }
        }

        // Copies the serialized fields, deep for plain data; references found in map point to their clones.
        internal static void Copy(object from, object to, IDictionary<Object, Object> map, int depth = 0)
        {
            (from as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            foreach (FieldInfo field in Of(to.GetType()))
            {
                field.SetValue(to, CopyValue(field.GetValue(from), field.FieldType, map, depth));
            }
            (to as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        private static object CopyValue(object value, Type type, IDictionary<Object, Object> map, int depth)
        {
            if (value == null || type.IsPrimitive || type.IsEnum || type == typeof(string))
            {
                return value;
            }
            if (IsObjectReference(type))
            {
                return map.TryGetValue((Object)value, out Object clone) ? clone : value;
            }
            if (ElementOf(type) is Type element)
            {
                return MakeList(type, element, ((IEnumerable)value).Cast<object>().Select(v => CopyValue(v, element, map, depth)).ToList());
            }
            if (depth >= MaxDepth)
            {
                return type.IsValueType ? value : null;
            }
            object copy = CreatePlain(type);
            Copy(value, copy, map, depth + 1);
            return copy;
        }

        // At depth 0 the object itself is written (an engine object too); below, an engine object is a reference by name.
        internal static JToken ToToken(object value, Type type, int depth = 0)
        {
            if (IsObjectReference(type) && depth > 0)
            {
                // Below the top, a reference is written as the object's name, or as JSON null when
                // it is gone; Unity's JsonUtility writes it as {"instanceID": n} instead, with 0
                // for none.
                return Object.IsDead((Object)value) ? JValue.CreateNull() : new JValue(((Object)value).name);
            }
            if (type == typeof(string))
            {
                return new JValue((string)value ?? "");
            }
            if (type.IsEnum)
            {
                return new JValue(Convert.ToInt64(value));
            }
            if (type.IsPrimitive)
            {
                return new JValue(value);
            }
            if (ElementOf(type) is Type element)
            {
                return new JArray(((IEnumerable)value ?? new object[0]).Cast<object>().Select(v => ToToken(v, element, depth)));
            }
            var json = new JObject();
            if (depth < MaxDepth)
            {
                value = value ?? CreatePlain(type);
                (value as ISerializationCallbackReceiver)?.OnBeforeSerialize();
                // The declared type's fields (no polymorphism), but the object's own at the top.
                foreach (FieldInfo field in Of(depth == 0 ? value.GetType() : type))
                {
                    json[field.Name] = ToToken(field.GetValue(value), field.FieldType, depth + 1);
                }
            }
            return json;
        }

        // Sets the fields named in json. A reference field takes a string, turned into an object by resolve.
        // Strict (the loader's asset files): a name that is not a serialized field is an error.
        internal static void Overwrite(JObject json, object target, Func<string, Type, Object> resolve, bool strict, int depth = 0)
        {
            FieldInfo[] fields = Of(target.GetType());
            foreach (JProperty property in json.Properties())
            {
                FieldInfo field = fields.FirstOrDefault(f => f.Name == property.Name);
                if (field != null)
                {
                    field.SetValue(target, Read(property.Value, field.FieldType, field.GetValue(target), resolve, strict, depth));
                }
                else if (strict)
                {
                    throw new UnityException("'" + property.Name + "' is not a serialized field of " + target.GetType().FullName);
                }
            }
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        private static object Read(JToken token, Type type, object existing, Func<string, Type, Object> resolve, bool strict, int depth)
        {
            if (token.Type == JTokenType.Null)
            {
                return type.IsValueType ? existing : null;
            }
            if (IsObjectReference(type))
            {
                return token.Type == JTokenType.String ? resolve((string)token, type) : null;
            }
            if (type.IsEnum)
            {
                return token.Type == JTokenType.String
                    ? Enum.Parse(type, (string)token, true)
                    : Enum.ToObject(type, token.Value<long>());
            }
            if (type.IsPrimitive || type == typeof(string))
            {
                return token.ToObject(type);
            }
            if (ElementOf(type) is Type element)
            {
                return MakeList(type, element, token.Select(t => Read(t, element, null, resolve, strict, depth)).ToList());
            }
            if (depth >= MaxDepth)
            {
                return existing;
            }
            object target = existing ?? CreatePlain(type);
            Overwrite((JObject)token, target, resolve, strict, depth + 1);
            return target;
        }

        // Plain parsing: strings that look like dates stay strings.
        internal static JObject Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                // A document that is not a JSON object, such as a top-level array, makes
                // JObject.Load throw a Newtonsoft JsonReaderException here, where Unity's
                // JsonUtility throws an ArgumentException saying the JSON must represent an object
                // type.
                return JObject.Load(reader);
            }
        }
    }
}
