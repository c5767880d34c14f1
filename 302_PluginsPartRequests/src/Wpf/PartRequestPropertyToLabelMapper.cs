using VaultExplorer.Common.Wpf;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// The mapper creates a correct resource key for element (TextBlock/TextBox) Label.
    /// </summary>
    static public class PartRequestPropertyToLabelMapper
    {
        /// <summary>
        /// Gets localized copy of Label for specified element.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        public static string GetResourceString(string propertyName)
        {
            switch (propertyName)
            {
                // Description is matched by a literal string, while the other keys follow the
                // property names through nameof.
                case "Description":
                    return VaultExplorer.Common.Wpf.Properties.Resources.Column_Description;
                case nameof(PartRequestTaskItem.Manufacturer):
                    return VaultExplorer.Common.Wpf.Properties.Resources.Column_Manufacturer;
                case nameof(PartRequestTaskItem.ManufacturerPartNumbers):
                    return VaultExplorer.Common.Wpf.Properties.Resources.Column_ManufacturerPartNumbers;
                case nameof(PartRequestTaskItem.State):
                    return VaultExplorer.Common.Wpf.Properties.Resources.Column_State;
                case nameof(PartRequestTaskItem.Assignee):
                    return VaultExplorer.Common.Wpf.Properties.Resources.Column_Assignee;
            }

            // Property names without a label return null, so callers must handle a missing label.
            return null;
        }
    }
}
