/*
 * Reads an optional DisplayAttribute on enum fields to give values a display name and a visibility
 * flag. The non-generic helper resolves a single value, while the generic helper enumerates every
 * value of an enum type for listing or looks one up by identifier or display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRix.ConfigurationStore.Enums
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class DisplayAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public bool Visibility { get; set; }

        public DisplayAttribute()
        {
            // Values carrying the attribute are listed unless Visibility is set to false.
            Visibility = true;
        }
    }

    public static class EnumHelper
    {
        public static DisplayAttribute GetDisplayAttribute(this Enum value)
        {
            // The attribute is read from the enum field whose name is the value's ToString.
            var attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];
            if ((attributes != null) && (0 < attributes.Count()))
            {
                return attributes[0];
            }

            return null;
        }

        public static string GetDisplayName(this Enum value)
        {
            if (value == null)
                return "Undefined";

            var attr = GetDisplayAttribute(value);

            // An attribute without a DisplayName yields null here rather than the identifier.
            if (attr != null)
                return attr.DisplayName;

            return value.ToString();
        }
    }

    public static class EnumHelper<T> where T : struct, IComparable, IFormattable, IConvertible
    {
        public static IEnumerable<T> GetValues()
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                yield return value;
            }
        }

        public static IEnumerable<KeyValuePair<string, T>> GetNamedValues()
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                var enumAttr = EnumHelper.GetDisplayAttribute(value as Enum);

                // Values with no attribute are listed under their identifier, and those whose
                // Visibility is false are left out.
                if (null == enumAttr)
                {
                    yield return new KeyValuePair<string, T>(value.ToString(), value);
                    continue;
                }

                if (enumAttr.Visibility)
                    yield return new KeyValuePair<string, T>(enumAttr.DisplayName, value);
            }
        }

        public static bool TryGetByName(string name, out T value)
        {
            // A case-insensitive parse comes first, accepting the identifier or a numeric string
            // such as "1"; failing that, display names are compared under the current culture
            // ignoring case.
            if (Enum.TryParse(name, true, out value))
                return true;

            foreach (var item in GetValues())
            {
                if (EnumHelper.GetDisplayName(item as Enum).Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    value = item;
                    return true;
                }
            }
            return false;
        }
    }
}
