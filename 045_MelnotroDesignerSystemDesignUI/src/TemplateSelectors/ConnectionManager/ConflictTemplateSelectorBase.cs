using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Designer.SystemDesign.UI.Extensions;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Grid = Melnotro.Controls.Wpf.Grid;

namespace Melnotro.Designer.SystemDesign.UI.TemplateSelectors.ConnectionManager
{
    /// <summary>
    /// Provides common base methods and functionality for conflict template selectors.
    /// </summary>
    public class ConflictTemplateSelectorBase : DataTemplateSelector
    {
        /// <summary>
        /// Retrieves the <see cref="Grid"/> containing address items within the current <see cref="UserControl"/>.
        /// </summary>
        /// <param name="container">The <see cref="DependencyObject"/> container for the item being processed.</param>
        /// <returns>
        /// The first <see cref="Grid"/> named "AddressTable" found within the parent <see cref="UserControl"/>, or <c>null</c> if not found.
        /// </returns>
        protected Grid GetAddressGrid(DependencyObject container)
        {
            // Returns null when the container sits outside any UserControl, so callers must handle
            // a null grid even though the return type is not marked nullable.
            UserControl? userControl = container.FindParent<UserControl>();
            if (userControl is null)
            {
                return null;
            }

            // Every grid named "AddressTable" under the control is gathered; if several match,
            // only the first in search order is used.
            List<Grid> grids = new();
            userControl.GetChildrenByName<Grid>("AddressTable", grids);

            if (grids.Count == 0)
            {
                return null;
            }

            return grids.FirstOrDefault();
        }

        /// <summary>
        /// Retrieves a <see cref="DataTemplate"/> from the resources based on the specified template name.
        /// </summary>
        /// <param name="templateName">The name of the template to retrieve from the current theme's resources.</param>
        /// <returns>
        /// The <see cref="DataTemplate"/> if found in the current theme's resources; otherwise, <c>null</c>.
        /// </returns>
        protected DataTemplate? GetDataTemplateFromResources(string templateName)
        {
            // The lookup goes to the current theme, so a theme without this key yields null rather
            // than an exception; a present key holding a non-DataTemplate value throws on the
            // cast.
            if (ThemeManager.CurrentThemeResources.Contains(templateName))
            {
                return (DataTemplate)ThemeManager.CurrentThemeResources[templateName];
            }

            return null;
        }

        /// <summary>
        /// Determines the appropriate template prefix based on the current column displayed in the <see cref="Grid"/>.
        /// </summary>
        /// <param name="grid">The <see cref="Grid"/> whose current column is examined.</param>
        /// <returns>
        /// A string representing the template prefix ("FromModule" or "ToModule") if the column's field name matches;
        /// otherwise, <c>null</c>.
        /// </returns>
        protected string? GetTemplatePrefix(Grid grid)
        {
            string? text = null;

            // Field names are matched exactly and case-sensitively; any other column, or no
            // current column, leaves the prefix null.
            if (grid.CurrentColumn?.FieldName == "FromModuleNet")
            {
                text = "FromModule";
            }

            // The two checks are not exclusive in form, but one field name can match only one of
            // them, so the order does not change the result.
            if (grid.CurrentColumn?.FieldName == "ToModuleNet")
            {
                text = "ToModule";
            }

            return text;
        }
    }
}
