// Stand-in for the attributes the scripts carry: SerializeField (Instantiate copies such private fields),
// Header and ExecuteInEditMode (inspector and editor only, no effect here), and FormerlySerializedAs, the
// attribute of namespace UnityEngine.Serialization that src/AutoCam.cs imports.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        readonly string previousName;

        public FormerlySerializedAsAttribute(string oldName) { previousName = oldName; }

        public string oldName { get { return previousName; } }
    }
}
