/*
 * Grid band carrying a BandSortIndex that TableViewEx.UpdateBandsPositions copies into
 * VisibleIndex after sorting; the default is -1.
 */
using DevExpress.Xpf.Grid;
using System.Windows;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids
{
    public class SortableGridControlBand : GridControlBand
    {
        public static readonly DependencyProperty BandSortIndexProperty =
            DependencyProperty.Register(nameof(BandSortIndex), typeof(int), typeof(SortableGridControlBand), new PropertyMetadata(BandSortIndexDefault));

        /// <summary>
        /// Being a constant, it already has its value when the static registration above reads it.
        /// </summary>
        private const int BandSortIndexDefault = -1;
        public int BandSortIndex
        {
            get => (int)GetValue(BandSortIndexProperty);
            set => SetValue(BandSortIndexProperty, value);
        }
    }
}
