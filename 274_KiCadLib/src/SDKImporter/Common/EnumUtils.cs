/*
 * Reads metadata attached to enum members through custom attributes and exposes it as extension
 * methods. Each reader finds the field named by the value's ToString, takes its first attribute of
 * the wanted kind, and falls back to a fixed default when there is none: the identifier for names
 * and captions, 0 for colors, -1 for ids and null for classes. NameAttribute also turns text back
 * into an enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace SDKImporter.Common
{
    public static class EnumUtils
    {
        /// <summary>
        /// The cast requires T to be the enum type itself; any other T fails at runtime.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return (T[])Enum.GetValues(typeof(T));
        }

        /// <summary>
        /// The value must be a declared member: ToString of an undeclared number yields digits,
        /// GetField finds no field and the call fails.
        /// </summary>
        public static IEnumerable<T> GetAttributes<T>(Enum e)
        {
            return e.GetType().
              GetField(e.ToString()).
              GetCustomAttributes(typeof(T), false).
              Cast<T>();
        }

        public static bool GetFirstAttribute<T>(Enum e, out T attribute)
        {
            var attributes = e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(T), false);
            // When a member carries several attributes of the same kind, only the first one found
            // is used.
            if (attributes.Count() > 0)
            {
                attribute = (T)attributes[0];
                return true;
            }
            attribute = default(T);
            return false;
        }

        public static string Name(this Enum e) {
            return NameAttribute.GetName(e);
        }

        public static string Caption(this Enum e)
        {
            return CaptionAttribute.GetCaption(e);
        }

        public static uint Color(this Enum e)
        {
            return ColorAttribute.GetColor(e);
        }

        public static int Id(this Enum e) {
            return IdAttribute.GetId(e);
        }

    }

    class NameAttribute : Attribute
    {
        public string Name { get; set; }
        public string Name2 { get; set; }
        public NameAttribute(string name) 
        {
            this.Name = name;
            this.Name2 = null;
        }
        public NameAttribute(string name, string name2)
        {
            this.Name = name;
            this.Name2 = name2;
        }

        public static string GetName(Enum e)
        {
            NameAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return e.ToString();
            return attr.Name;
        }
        /// <summary>
        /// Returns null when the attribute has a single name, but the identifier when the member
        /// has no attribute at all.
        /// </summary>
        public static string GetName2(Enum e)
        {
            NameAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return e.ToString();
            return attr.Name2;
        }

        /// <summary>
        /// A null name matches any member whose attribute has no second name, because SameText
        /// treats two nulls as equal.
        /// </summary>
        public static bool NameInEnumValueNames(string name, Enum e)
        {
            return Utils.SameText(name, GetName(e)) || Utils.SameText(name, GetName2(e));
        }

        /// <summary>
        /// Tries members in Enum.GetValues order, ascending by underlying value, and returns the
        /// first whose Name or Name2 matches ignoring case; e.g. NP_THRU_HOLE matches the
        /// np_thru_hole member. With no match it throws ImporterException when a message is given,
        /// otherwise returns defaultValue.
        /// </summary>
        public static T EnumValueByName<T>(string name, T defaultValue, string exceptionTextIfNotFound)
        {
            foreach (var v in Enum.GetValues(typeof(T)))
                if (NameInEnumValueNames(name, (Enum)v))
                    return (T)v;
            if (exceptionTextIfNotFound != null)
                throw new ImporterException(exceptionTextIfNotFound + " : " + name);
            else
                return defaultValue;
        }


    }

    class CaptionAttribute : Attribute
    {
        public string Caption { get; set; }
        public CaptionAttribute(string caption)
        {
            this.Caption = caption;
        }

        public static string GetCaption(Enum e)
        {
            CaptionAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return e.ToString();
            return attr.Caption;
        }
    }

    class ColorAttribute : Attribute
    {
        public uint Color { get; set; }
        public ColorAttribute(uint caption)
        {
            this.Color = caption;
        }

        public static uint GetColor(Enum e)
        {
            ColorAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return 0x0;
            return attr.Color;
        }
    }

    class IdAttribute : Attribute
    {
        public int Id { get; set; }
        public IdAttribute(int number)
        {
            Id = number;
        }

        public static int GetId(Enum e)
        {
            IdAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return -1;
            return attr.Id;
        }
    }

    /// <summary>
    /// Links an enum member to a type; GetClass returns null for members without one.
    /// </summary>
    class ClassAttribute : Attribute
    {
        public Type Class { get; set; }
        public ClassAttribute(Type c)
        {
            Class = c;
        }

        public static Type GetClass(Enum e)
        {
            ClassAttribute attr;
            if (!EnumUtils.GetFirstAttribute(e, out attr))
                return null;
            return attr.Class;
        }
    }
}
