/*
 * Turns enum values into DisplayName and Value pairs for combo boxes. Each display name is looked
 * up in the project's resource strings under a "TypeName_Value" key, and the enum's own text is
 * used when that resource is missing or empty.
 */
using System.Collections.Generic;
using TaskingPinMapper.Properties;

namespace TaskingPinMapper.Common
{
    public class ComboBoxItem
    {
        public string DisplayName { get; set; }
        public object Value { get; set; }
    }

    static class LocalizedExtensions
    {
        public static List<ComboBoxItem> GetLocalizedComboBoxItemByEnumNames<T>(this IEnumerable<T> enumValues) where T : struct
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            string enumName = typeof(T).Name;
            System.Resources.ResourceManager rm = Resources.ResourceManager;

            foreach (T value in enumValues)
            {
                // The key uses the type's short name and the value's ToString, so the Place member
                // of ViewMode looks up "ViewMode_Place".
                string displayname = rm.GetString(string.Format("{0}_{1}", enumName, value));
                if (string.IsNullOrEmpty(displayname))
                {
                    displayname = value.ToString();
                }
                items.Add(new ComboBoxItem() { Value = value, DisplayName = displayname });
            }

            return items;
        }

        /// <summary>
        /// Performs the same lookup and fallback for a single value without building a list.
        /// </summary>
        public static string GetLocalizedEnumName<T>(this T enumValue) where T : struct
        {
            string enumName = typeof(T).Name;

            string displayname = Resources.ResourceManager.GetString(string.Format("{0}_{1}", enumName, enumValue));
            if (string.IsNullOrEmpty(displayname))
            {
                displayname = enumValue.ToString();
            }

            return displayname;
        }
    }
}
