using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf.Extensions;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The column chooser's state: the columns in their order with their visibility. The caller reads
    /// <see cref="ColumnsSource"/> after an accepted dialog; a cancelled dialog leaves order and
    /// visibility as they were before it opened.
    /// </summary>
    public class SelectColumnsViewModel : NotifyPropertyChangedBase
    {
        private bool isReorderAllowed;

        public SelectColumnsViewModel(IEnumerable<ColumnDisplayViewModel> columns)
        {
            if (columns == null)
                throw new ArgumentNullException(nameof(columns));
            ColumnsSource = new ObservableCollection<ColumnDisplayViewModel>(columns);
        }

        /// <summary>The columns in the order the user left them.</summary>
        public ObservableCollection<ColumnDisplayViewModel> ColumnsSource { get; }

        /// <summary>Whether the user may change the column order.</summary>
        public bool IsReorderAllowed
        {
            get => isReorderAllowed;
            set => Set(ref isReorderAllowed, value);
        }

        /// <summary>Shows the chooser; true when the user accepted it.</summary>
        public bool ShowDialog(HelpWindowDecorator helpWindow)
        {
            return SelectColumns.ShowDialog(this, helpWindow);
        }

        internal int VisibleCount => ColumnsSource.Count(c => c.IsVisible);

        /// <summary>Moves a column by <paramref name="delta"/> places, clamped to the list; false when it stays.</summary>
        internal bool Move(ColumnDisplayViewModel column, int delta)
        {
            if (!IsReorderAllowed)
                return false;
            int index = ColumnsSource.IndexOf(column);
            if (index < 0)
                return false;
            int target = Math.Max(0, Math.Min(index + delta, ColumnsSource.Count - 1));
            if (target == index)
                return false;
            ColumnsSource.Move(index, target);
            return true;
        }

        /// <summary>Captures order and visibility; the returned action puts both back.</summary>
        internal Action Snapshot()
        {
            var saved = ColumnsSource.Select(c => (column: c, visible: c.IsVisible)).ToList();
            return () =>
            {
                ColumnsSource.Clear();
                foreach (var (column, visible) in saved)
                {
                    column.IsVisible = visible;
                    ColumnsSource.Add(column);
                }
            };
        }
    }
}
