using System;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;

namespace Sense
{
    public static class MyDeepCopy
    {
        /// <summary>
        /// Round-trips through XmlSerializer, so T needs a public parameterless constructor, and
        /// only public read/write members survive the copy.
        /// </summary>
        public static T XmlDeepCopy<T>(T t)
        {
            System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream rems = new MemoryStream())
            {
                serializer.Serialize(rems, t);
                rems.Position = 0;
                return (T)serializer.Deserialize(rems);
            }
        }
        public static T BinaryDeepCopy<T>(T t)
        {
            // Despite the name this serializes to XML with DataContractSerializer; PushEventArgs
            // qualifies through its [Serializable] attribute, which copies its public TagList
            // field.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream rems = new MemoryStream())
            {
                serializer.WriteObject(rems, t);
                rems.Position = 0;
                return (T)serializer.ReadObject(rems);
            }
        }
        public static T DeepCopy<T>(T obj)
        {
            // Strings and value types are returned as is; a null obj throws here because GetType
            // is called on it.
            if (obj is string || obj.GetType().IsValueType)
            {
                return obj;
            }
            // Needs a parameterless constructor on the runtime type; fields that fail to copy are
            // silently left at their default.
            object o = Activator.CreateInstance(obj.GetType());
            FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            foreach (FieldInfo f in fields)
            {
                try { f.SetValue(o, DeepCopy(f.GetValue(obj))); }
                catch {}
            }
            return (T)o;
        }
    }
}
