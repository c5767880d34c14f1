/*
 * Adds a bindable SortOrder array to the DevExpress grid and keeps it in step with the grid's
 * SortInfo collection in both directions. Setting SortOrder, or loading the control, copies the
 * array into SortInfo with SortIndex taken from the array position. Sort changes after load are
 * written back into SortOrder, ordered by SortIndex. The isUpdatingSortOrder flag stops the
 * write-back from applying the same order to SortInfo again.
 */
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.BOM.Common.UI.Controls
{
    // Methods of this class are handling WPF events, so nothing throws that could be handled specially
    public class GridControlEx : Grid
    {
        #region Dependency Properties

        public static readonly DependencyProperty SortOrderProperty = DependencyProperty.Register(
            nameof(SortOrder),
            typeof(GridSortInfo[]),
            typeof(GridControlEx),
            new PropertyMetadata(SortOrderProperty_Changed));

        public GridSortInfo[] SortOrder 
        { 
            get => (GridSortInfo[])GetValue(SortOrderProperty); 
            set => SetValue(SortOrderProperty, value); 
        }

        #endregion

        private bool isUpdatingSortOrder = false;

        private static void SortOrderProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (GridControlEx)d;
            if (grid.isUpdatingSortOrder)
                return;

            grid.ApplySortOrder();
        }

        public GridControlEx() : base()
        {
            Loaded += (sender, args) =>
            {
                ApplySortOrder();
            };

            SortInfo.CollectionChanged += (sender, args) =>
            {
                // Changes made before Loaded are ignored, so the grid's initial SortInfo cannot
                // overwrite a bound SortOrder before ApplySortOrder has run.
                if (isUpdatingSortOrder || !IsLoaded)
                    return;

                isUpdatingSortOrder = true;

                try
                {
                    SortOrder = SortInfo.OrderBy(sortInfo => sortInfo.SortIndex).ToArray();
                }
                finally
                {
                    isUpdatingSortOrder = false;
                }
            };
        }

        void ApplySortOrder()
        {
            if (SortOrder == null)
                return;

            // The array position becomes SortIndex. For example, [Name, Qty] gives Name index 0
            // and Qty index 1.
            var source = SortOrder.Select((a, i) => new GridSortInfo(a.FieldName, a.SortOrder) { SortIndex = i });
            SortInfo.Assign(source.ToList());
        }
    }
}
