// Stand-in for the Unity engine: PropertyAttribute, base of the inspector's field attributes (metadata only).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
