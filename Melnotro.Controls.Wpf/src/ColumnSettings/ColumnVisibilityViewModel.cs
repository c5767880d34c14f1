using System;

namespace Melnotro.Controls.Wpf.ColumnSettings
{
    /// <summary>
    /// A grid column as the column chooser and the saved preferences see it: its field, caption,
    /// whether it shows, and its visible and group positions (-1 = none). Columns sort by visible
    /// position, unset positions last.
    /// </summary>
    public class ColumnVisibilityViewModel : NotifyPropertyChangedBase, IComparable<ColumnVisibilityViewModel>, IComparable
    {
        private string fieldName;
        private string header;
        private bool visible;
        private int visibleIndex = -1;
        private int groupIndex = -1;

        public string FieldName
        {
            get => fieldName;
            set => Set(ref fieldName, value);
        }

        public string Header
        {
            get => header;
            set => Set(ref header, value);
        }

        public bool Visible
        {
            get => visible;
            set => Set(ref visible, value);
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set => Set(ref visibleIndex, value);
        }

        public int GroupIndex
        {
            get => groupIndex;
            set => Set(ref groupIndex, value);
        }

        public int CompareTo(ColumnVisibilityViewModel other)
        {
            if (other == null)
                return 1;
            return VisibleIndexComparisonHelper.Default.Compare(VisibleIndex, other.VisibleIndex);
        }

        int IComparable.CompareTo(object obj) => CompareTo(obj as ColumnVisibilityViewModel);
    }
}
