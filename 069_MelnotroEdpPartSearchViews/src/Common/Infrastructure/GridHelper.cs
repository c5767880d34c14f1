/*
 * Attached NumRows property for a Grid. Setting it rebuilds the grid's rows as that many fixed
 * 20-unit rows, each in its own shared size group.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class GridHelper : DependencyObject
    {
        /// <summary>
        /// The -1 default never runs the callback; setting a value does. Because of the cast it
        /// only works on a Grid, and other targets throw InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty NumRowsProperty = DependencyProperty.RegisterAttached(
            "NumRows",
            typeof(int),
            typeof(GridHelper),
            new PropertyMetadata
            {
                DefaultValue = -1,
                PropertyChangedCallback = delegate (DependencyObject o, DependencyPropertyChangedEventArgs e) 
                    { OnNumRowsChanged((Grid)o, (int)e.NewValue); } 
            });
        
        private const double FixWpfGlitchesRowHeight = 20;
        
        static void OnNumRowsChanged(Grid grid, int rowCount)
        {
            grid.RowDefinitions.Clear();
            for (var i = 0; i < rowCount; i++)
            {
                var rd = new RowDefinition{Height = new GridLength(FixWpfGlitchesRowHeight), MinHeight = FixWpfGlitchesRowHeight};
                // Row i of every grid under one shared size scope gets the same group name, for
                // example _Row2, so matching rows across grids keep one height. A count of zero or
                // less only clears the rows.
                rd.SharedSizeGroup = $"_Row{i}";
                grid.RowDefinitions.Add(rd);
            }
        }

        public static void SetNumRows(DependencyObject obj, int dimension)
        {
            obj.SetValue(NumRowsProperty, dimension);
        }

        public static int GetNumRows(DependencyObject obj)
        {
            return (int)obj.GetValue(NumRowsProperty);
        }
    }
}
