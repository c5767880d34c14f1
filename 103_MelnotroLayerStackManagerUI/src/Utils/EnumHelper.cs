using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Melnotro.LayerStackManager.UI.Utils
{
    /// <summary>Texts of the values of an enum.</summary>
    public static class EnumHelper<T> where T : struct, Enum
    {
        /// <summary>The name of the value's [Display]; its name when it has none.</summary>
        public static string GetDisplayValue(T value)
        {
            var name = value.ToString();
            return typeof(T).GetField(name)?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? name;
        }
    }
}
