using System;
using System.Collections.Generic;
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
        public static T DeepCopy<T>(T obj, ObjectIDGenerator ids = null, Dictionary<long, object> copies = null)
        {
            // Null, strings and value types are returned as is.
            if (obj == null || obj is string || obj.GetType().IsValueType)
            {
                return obj;
            }
            // An object met again in the graph, such as a child's parent, gets the copy already made.
            ids = ids ?? new ObjectIDGenerator();
            copies = copies ?? new Dictionary<long, object>();
            long id = ids.GetId(obj, out bool firstTime);
            if (!firstTime)
            {
                return (T)copies[id];
            }
            // Arrays are cloned element by element; other objects are made without a constructor,
            // and every instance field, down to the base classes' private ones, is copied. Static
            // fields are shared state and stay as they are.
            if (obj is Array array)
            {
                Array copy = (Array)array.Clone();
                copies[id] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(DeepCopy(array.GetValue(i), ids, copies), i);
                }
                return (T)(object)copy;
            }
            object o = FormatterServices.GetUninitializedObject(obj.GetType());
            copies[id] = o;
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                foreach (FieldInfo f in fields)
                {
                    try { f.SetValue(o, DeepCopy(f.GetValue(obj), ids, copies)); }
                    catch {}
                }
            }
            return (T)o;
        }
    }
}
