using System;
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
    }
}
