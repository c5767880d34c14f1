/*
 * Selects a grid column's DataTemplate from its ColumnViewModel type by finding a named resource,
 * starting the search at the container element. Each ColumnType value maps to one fixed resource
 * name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    public class ColumnTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // item must be a ColumnViewModel and container a FrameworkElement, or the casts throw;
            // FindResource throws if no resource has that name.
            var column = (ColumnViewModel) item;

            return (DataTemplate) ((FrameworkElement) container).FindResource(GetResourceName(column.Type));
        }

        private static string GetResourceName(ColumnType columnType)
        {
            switch (columnType)
            {
                case ColumnType.Image:
                    return "ImageColumnTemplate";
                case ColumnType.PartNumber:
                    return "PartNumberColumnTemplate";
                case ColumnType.Description:
                    return "DescriptionColumnTemplate";
                case ColumnType.Category:
                    return "CategoryColumnTemplate";
                case ColumnType.SupplySummary:
                    return "SupplySummaryColumnTemplate";
                case ColumnType.Parameter:
                    return "ParameterColumnTemplate";
                case ColumnType.Model:
                    return "ModelColumnTemplate";
                // Any ColumnType value not listed above throws instead of falling back to a
                // template.
                default:
                    throw new ArgumentOutOfRangeException(nameof(columnType));
            }
        }
    }
}
