using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    /// <summary>
    /// The label of an enum value: its Display name (from its resource type when it names one),
    /// else the value's name.
    /// </summary>
    public static class EnumHelper
    {
        public static string GetDisplayValue(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var display = field?.GetCustomAttribute<DisplayAttribute>(false);
            return display?.GetName() ?? value.ToString();
        }
    }

    /// <summary>
    /// The values of an enum type, each once (aliases of one value give it once).
    /// </summary>
    public static class EnumHelper<T> where T : struct, Enum
    {
        /// <summary>
        /// The argument only fixes the enum type at the call site.
        /// </summary>
        public static T[] GetValues(T value) => Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToArray();
    }
}
