/*
 * Builds the display text for a component or its mated part. It uses the designator of the
 * component's first entry when that entry is a ConnectionEntry, and the component's own designator
 * otherwise. A non-empty comment is appended in parentheses.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    /// <summary>Wire pin may have many entries to different parts. The unified scheme will not support this option</summary>
    public class PartDescriptionConverter
    {
        public static string ConvertTo(Component? component)
        {
            if (component == null)
                return string.Empty;

            BaseEntry[] entries = component.GetEntries().ToArray();
            if (entries.Length > 0)
            {
                // Only the first entry is checked; if it is not a ConnectionEntry, the component
                // designator is used even when later entries are. Example: designator J1 with
                // comment Main gives "J1 (Main)".
                BaseEntry firstEntry = entries.First();
                if (firstEntry is ConnectionEntry)
                {
                    return string.IsNullOrEmpty(component.Comment)
                        ? firstEntry.Designator
                        : $"{firstEntry.Designator} ({component.Comment})";
                }
            }

            return string.IsNullOrEmpty(component.Comment)
                ? component.Designator
                : $"{component.Designator} ({component.Comment})";
        }

        public static string ConvertToMated(Component? component)
        {
            // A null component shows "No Mated Part" instead of the empty string that ConvertTo
            // would return.
            return component != null ? ConvertTo(component) : "No Mated Part";
        }
    }
}
