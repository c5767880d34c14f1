/*
 * Maps a ColumnViewModel to the column of the attached GridControlEx with the same field name, and
 * maps a GridColumn back to a new ColumnViewModel.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.ConstraintsManager.UI.Views.Controls.Grids;
using Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;
using DevExpress.Xpf.Grid;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class GridColumnConverter : IValueConverter
    {
        public GridControlEx? Grid { get; set; }

        public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null when no grid is set or the value is not a ColumnViewModel.
            if (Grid is null || value is not ColumnViewModel column)
                return null;

            return Grid.Columns[column.FieldPropertyName];
        }

        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not GridColumn column)
                return null;

            // The band tag, column tag and header are turned into text. The remaining arguments
            // are constants and are not read from the column.
            return new ColumnViewModel(column.ParentBand?.Tag?.ToString(),
                column.Tag?.ToString(),
                column.Header?.ToString(),
                true,
                0,
                FixedStyle.None);
        }
    }
}
