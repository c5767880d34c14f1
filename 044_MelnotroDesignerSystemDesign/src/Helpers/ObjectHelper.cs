using System.Reflection;

namespace Melnotro.Designer.SystemDesign.Helpers
{
    /// <summary>
    /// Public instance properties read by name, as the mappings that are configured with a
    /// property's name read them.
    /// </summary>
    internal static class ObjectHelper
    {
        /// <summary>
        /// False, with no property, for a null object or one without a public instance property of
        /// that name.
        /// </summary>
        internal static bool HasProperty(object obj, string propertyName, out PropertyInfo propertyInfo)
        {
            propertyInfo = obj?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return propertyInfo != null;
        }

        /// <summary>
        /// The value at the end of a dotted path of property names ("Font.Size"); null when a step
        /// is missing or gives null.
        /// </summary>
        internal static object GetPropertyValue(object obj, string propertyPath)
        {
            object value = obj;
            foreach (string propertyName in propertyPath.Split('.'))
            {
                if (!HasProperty(value, propertyName, out PropertyInfo propertyInfo))
                {
                    return null;
                }

                value = propertyInfo.GetValue(value);
            }

            return value;
        }
    }
}
