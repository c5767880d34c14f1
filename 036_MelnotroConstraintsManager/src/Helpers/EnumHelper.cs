using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// The label of an enum value: its Display name (from its resource type when it names one),
    /// else the value's name.
    /// </summary>
    public static class EnumHelper
    {
        public static string GetDisplayValue(Enum value)
        {
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var display = field?.GetCustomAttribute<DisplayAttribute>(false);
            return display?.GetName() ?? value.ToString();
        }

        public static string GetDisplayValue(this Enum value, bool unused = false) => GetDisplayValue(value);

        /// <summary>
        /// The single flags of a flags value that it holds, each once; none for a zero value.
        /// </summary>
        public static IEnumerable<T> GetIndividualFlags<T>(this T value) where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct()
                .Where(flag => IsSingleFlag(Convert.ToInt64(flag)) && value.HasFlag(flag));
        }

        private static bool IsSingleFlag(long bits) => bits != 0 && (bits & (bits - 1)) == 0;

        /// <summary>
        /// The short label of an enum value: its Display short name, else its label.
        /// </summary>
        public static string GetDisplayShortValue(Enum value)
        {
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var display = field?.GetCustomAttribute<DisplayAttribute>(false);
            return display?.GetShortName() ?? GetDisplayValue(value);
        }
    }

    /// <summary>
    /// The values of an enum type, each once, and their labels.
    /// </summary>
    public static class EnumHelper<T> where T : struct, Enum
    {
        public static T[] GetValues() => Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToArray();

        /// <summary>
        /// The argument only fixes the enum type at the call site.
        /// </summary>
        public static T[] GetValues(T value) => GetValues();

        public static string GetDisplayValue(T value) => EnumHelper.GetDisplayValue(value);

        public static string GetDisplayShortValue(T value) => EnumHelper.GetDisplayShortValue(value);
    }
}
