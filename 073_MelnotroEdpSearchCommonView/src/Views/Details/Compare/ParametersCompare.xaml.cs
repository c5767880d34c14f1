/*
 * Code-behind for the parameter comparison view. Setting DifferenceFirst to true sorts its grid in
 * descending order by the highlighted column.
 */
using System.Windows;

using Melnotro.Controls.Wpf;
using DevExpress.Data;

namespace Melnotro.Edp.Search.Common.View.Views.Details.Compare
{
    /// <summary>
    /// Interaction logic for ParametersCompare.xaml
    /// </summary>
    public partial class ParametersCompare
    {
        public ParametersCompare()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty DifferenceFirstProperty = DependencyProperty.Register("DifferenceFirst",
            typeof(bool),
            typeof(ParametersCompare),
            new FrameworkPropertyMetadata(false, OnDifferenceFirstPropertyChanged));

        /// <summary>
        /// Only a change to true sorts, by HighlightedColumn from the XAML. Setting false runs no
        /// sorting code and leaves the grid's sort order as it is. WPF calls this only when the
        /// value changes, so setting true twice sorts once.
        /// </summary>
        private static void OnDifferenceFirstPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is ParametersCompare { DifferenceFirst: true } pc)
            {
                pc.RootGrid.SortBy(pc.HighlightedColumn, ColumnSortOrder.Descending);
            }
        }

        public bool DifferenceFirst
        {
            get => (bool)GetValue(DifferenceFirstProperty);
            set => SetValue(DifferenceFirstProperty, value);
        }
    }
}
