/*
 * Converts objects to and from XML text with XmlSerializer, either through strings or from a
 * StreamReader. Each generic overload calls the Type overload with typeof(T) and casts the result.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TaskingPinMapper.Common
{
    public static class SerializerHelper
    {
        public static string XmlSerializeToString(this object objectInstance)
        {
            // Uses the runtime type, so a derived object is written with its own members; a null
            // objectInstance throws NullReferenceException here.
            var serializer = new XmlSerializer(objectInstance.GetType());
            var sb = new StringBuilder();

            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, objectInstance);
            }

            return sb.ToString();
        }

        public static T XmlDeserializeFromString<T>(this string objectData)
        {
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }

        public static object XmlDeserializeFromString(this string objectData, Type type)
        {
            var serializer = new XmlSerializer(type);
            object result;

            using (TextReader reader = new StringReader(objectData))
            {
                result = serializer.Deserialize(reader);
            }

            return result;
        }

        /// <summary>
        /// The reader is neither closed nor disposed here, so the caller keeps ownership of it.
        /// </summary>
        public static object XmlDeserializeFromReader(this StreamReader streamReader, Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            return serializer.Deserialize(streamReader);
        }

        public static T XmlDeserializeFromReader<T>(this StreamReader streamReader)
        {
            return (T)XmlDeserializeFromReader(streamReader, typeof(T));
        }
    }
}
