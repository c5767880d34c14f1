using System;
using System.Linq;

namespace SDKImporter.Common
{
    /// <summary>
    /// The name (and second name) an enum value is read and written under in the source files.
    /// </summary>
    class NameAttribute : Attribute
    {
        public string Name { get; set; }
        public string Name2 { get; set; }

        public NameAttribute(string name) : this(name, null)
        {
        }

        public NameAttribute(string name, string name2)
        {
            Name = name;
            Name2 = name2;
        }

        /// <summary>
        /// A value without the attribute is named by its member name.
        /// </summary>
        public static string GetName(Enum e)
        {
            var attr = GetAttribute(e);
            return attr == null ? e.ToString() : attr.Name;
        }

        public static string GetName2(Enum e)
        {
            var attr = GetAttribute(e);
            return attr == null ? e.ToString() : attr.Name2;
        }

        private static NameAttribute GetAttribute(Enum e)
        {
            var field = e.GetType().GetField(e.ToString());
            return field?.GetCustomAttributes(typeof(NameAttribute), false).Cast<NameAttribute>().FirstOrDefault();
        }
    }
}
