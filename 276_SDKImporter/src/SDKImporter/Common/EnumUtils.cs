/*
 * Reflection helpers that read the Name, Caption and Class attributes placed on enum members and
 * map between members and their text. Each lookup finds the member's field by e.ToString() and
 * takes the first attribute of the requested type. When there is none, it falls back to the
 * identifier, or to null for Class. EnumValueByName works in the reverse direction: it scans all
 * members for a case-insensitive match on either name.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using PCB;


namespace SDKImporter.Common
{
    public static class EnumUtils
    {
        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// e must be a defined member, because its field is located by the name ToString returns.
        /// </summary>
        public static IEnumerable<T> GetAttributes<T>(Enum e)
        {
            return e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(T), false).Cast<T>();
        }

        /// <summary>
        /// Returns false and default(T) when the member has no attribute of type T; if there are
        /// several, the first one reflection returns is used.
        /// </summary>
        public static bool GetFirstAttribute<T>(Enum e, out T attribute)
        {
            var attributesList= e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(T), false);
            if (attributesList.Count() > 0)
            {
                attribute = (T)attributesList[0];
                return true;
            }

            attribute = default;
            return false;
        }

        public static string Name(this Enum e)
        {
            return NameAttribute.GetName(e);
        }

        public static string Caption(this Enum e)
        {
            return CaptionAttribute.GetCaption(e);
        }
    }

    class NameAttribute : Attribute
    {
        public string Name { get; set; }

        public string Name2 { get; set; }

        public NameAttribute(string name)
        {
            Name = name;
            Name2 = null;
        }

        public NameAttribute(string name, string name2)
        {
            Name = name;
            Name2 = name2;
        }

        public static string GetName(Enum e)
        {
            if (!EnumUtils.GetFirstAttribute<NameAttribute>(e, out NameAttribute attribute))
            {
                return e.ToString();
            }
            return attribute.Name;
        }

        /// <summary>
        /// Gives null when the attribute was built with a single name, and the identifier only when
        /// the member has no Name attribute at all.
        /// </summary>
        public static string GetName2(Enum e)
        {
            if (!EnumUtils.GetFirstAttribute<NameAttribute>(e, out NameAttribute attribute))
            {
                return e.ToString();
            }
            return attribute.Name2;
        }

        /// <summary>
        /// Matches either name, ignoring case. Because GetName2 may be null and SameText treats two
        /// nulls as equal, a null name also matches any member whose attribute has just one name.
        /// </summary>
        public static bool NameInEnumValueNames(string name, Enum e)
        {
            return Utils.SameText(name, GetName(e)) || Utils.SameText(name, GetName2(e));
        }

        /// <summary>
        /// Scans members in Enum.GetValues order and returns the first match, so if two members
        /// share a name the earlier one wins. With no match it throws ImporterException carrying
        /// the given text, " : " and the name, or returns defaultValue when that text is null.
        /// </summary>
        public static T EnumValueByName<T>(string name, T defaultValue, string exceptionTextIfNotFound)
        {
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                if (NameInEnumValueNames(name, (Enum)value))
                {
                    return (T)value;
                }
            }

            if (exceptionTextIfNotFound != null)
            {
                throw new ImporterException(exceptionTextIfNotFound + " : " + name);
            }
            else
            {
                return defaultValue;
            }
        }
    }

    class CaptionAttribute : Attribute
    {
        public string Caption { get; set; }

        public CaptionAttribute(string caption)
        {
            Caption = caption;
        }

        public static string GetCaption(Enum e)
        {
            if (!EnumUtils.GetFirstAttribute(e, out CaptionAttribute attribute))
            {
                return e.ToString();
            }
            return attribute.Caption;
        }
    }

    class ClassAttribute : Attribute
    {
        public Type Class { get; set; }

        public ClassAttribute(Type c)
        {
            Class = c;
        }

        public static Type GetClass(Enum e)
        {
            if (!EnumUtils.GetFirstAttribute(e, out ClassAttribute attribute))
            {
                return null;
            }
            return attribute.Class;
        }
    }
}
