/*
 * XmlSerializer for T that handles XML elements T does not declare: when an unknown element's name
 * matches an XmlAlternativeNameAttribute on properties of T, its text is copied into those
 * properties. The name-to-properties map is built by reflection on first use and kept for the life
 * of the serializer instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SelsaRix.ConfigurationStore
{
    internal class CustomXmlSerializer<T> : XmlSerializer
    {
        private Dictionary<string, System.Reflection.PropertyInfo[]> _alternativePropertyMap;

        private Dictionary<string, System.Reflection.PropertyInfo[]> AlternativePropertyMap
        {
            get
            {
                if (_alternativePropertyMap == null)
                {
                    // Grouping by ElementName lets one alternative name feed several properties,
                    // and AllowMultiple lets one property answer to several names.
                    var alternativePropertyList = (from prop in typeof(T).GetProperties()
                                                   from attr in (XmlAlternativeNameAttribute[])prop.GetCustomAttributes(typeof(XmlAlternativeNameAttribute), true)
                                                   select new { prop, attr })
                     .Where(a => a.attr != null)
                     .GroupBy(a => a.attr.ElementName, a => a.prop)
                     .Select(gr => gr);

                    _alternativePropertyMap = alternativePropertyList
                        .ToDictionary(g => g.Key, g => g.ToArray());
                }

                return _alternativePropertyMap;
            }
        }

        public CustomXmlSerializer() : base(typeof(T))
        {
            // UnknownElement fires during Deserialize for each element that matches no member of
            // T.
            UnknownElement += CustomXmlSerializer_UnknownElement;
        }

        private void CustomXmlSerializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            string name = e.Element.Name;
            string innerXml = e.Element.InnerXml;
            string innerText = e.Element.InnerText;
            object obj = e.ObjectBeingDeserialized;

            System.Reflection.PropertyInfo[] properties;
            if (AlternativePropertyMap.TryGetValue(name, out properties))
            {
                foreach (var prop in properties)
                {
                    // Only writable properties that are still null are filled, so a value already
                    // read for that property is kept; the element's inner text is assigned as a
                    // string.
                    if (prop.CanWrite && prop.GetValue(obj) == null)
                        prop.SetValue(obj, innerText);
                }
            }
        }
    }

    /// <summary>
    /// Each instance names one extra element name the property accepts when reading.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    internal class XmlAlternativeNameAttribute : Attribute
    {
        public string ElementName { get; set; }

        public XmlAlternativeNameAttribute(string elementName)
        {
            ElementName = elementName;
        }
    }
}
