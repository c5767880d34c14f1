using System;
using System.Threading.Tasks;
using DevExpress.Data;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    /// <summary>
    /// A grid column of a dialog: its field, header, place, visibility, width and sort order (kept
    /// in the user's settings by UISettingsManager). A column given a sort handler runs it each time
    /// its sort order changes, for panes sorted on the server.
    /// </summary>
    public class ColumnViewModel : NotifyPropertyChangedBase, IColumnViewModel
    {
        private readonly Func<Task> onSortAsync;
        private string header;
        private int visibleIndex = -1;
        private bool visible = true;
        private int groupIndex = -1;
        private double width = 100d;
        private ColumnSortOrder sortOrder;

        public ColumnViewModel(string fieldName, string header = null, Func<Task> onSortAsync = null)
        {
            FieldName = fieldName;
            this.header = header ?? fieldName;
            this.onSortAsync = onSortAsync;
        }

        public string FieldName { get; set; }

        public string Header { get => header; set => Set(ref header, value); }

        public int VisibleIndex { get => visibleIndex; set => Set(ref visibleIndex, value); }

        public bool Visible { get => visible; set => Set(ref visible, value); }

        public int GroupIndex { get => groupIndex; set => Set(ref groupIndex, value); }

        public double Width { get => width; set => Set(ref width, value); }

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set
            {
                if (Set(ref sortOrder, value) && onSortAsync != null)
                    _ = onSortAsync();
            }
        }
    }
}
