using System;
using System.ComponentModel;
using System.Reflection;

namespace Melnotro.Infrastructure.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>The text of the value's [Description]; its name when it has none.</summary>
        public static string GetEnumDescription(this Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }
    }
}
