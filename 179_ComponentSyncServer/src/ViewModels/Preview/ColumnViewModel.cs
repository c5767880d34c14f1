using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace ComponentSync.Server.ViewModels.Preview
{
    /// <summary>
    /// The column settings the user chose (position and visibility), kept per view (the set of
    /// tables shown) and field, so a reload of the same view shows the columns as they were left.
    /// </summary>
    public class ColumnSettingsStore
    {
        private readonly Dictionary<string, (int VisibleIndex, bool IsVisible)> settings = new Dictionary<string, (int, bool)>();

        public bool TryGet(string viewId, string fieldName, out int visibleIndex, out bool isVisible)
        {
            var found = settings.TryGetValue(viewId + "|" + fieldName, out var setting);
            visibleIndex = setting.VisibleIndex;
            isVisible = found ? setting.IsVisible : true;
            return found;
        }

        public void Set(string viewId, string fieldName, int visibleIndex, bool isVisible)
        {
            settings[viewId + "|" + fieldName] = (visibleIndex, isVisible);
        }
    }

    /// <summary>
    /// A column of the components preview: the field it shows, its header, the group (band) it
    /// stands in, its position and visibility; position and visibility are kept in the store.
    /// </summary>
    public class ColumnViewModel : NotifyPropertyChangedBase
    {
        private readonly ColumnSettingsStore store;
        private readonly string viewId;
        private int visibleIndex;
        private bool isVisible = true;

        private ColumnViewModel(string fieldName, string header, ColumnSettingsStore store, string viewId, string headerForConfig)
        {
            FieldName = fieldName;
            Header = header;
            HeaderForConfig = string.IsNullOrEmpty(headerForConfig) ? header : headerForConfig;
            this.store = store;
            this.viewId = viewId;
            if (store.TryGet(viewId, fieldName, out var storedIndex, out var storedVisible))
            {
                visibleIndex = storedIndex;
                isVisible = storedVisible;
                HasStoredSettings = true;
            }
        }

        public static ColumnViewModel Create(string fieldName, string header, ColumnSettingsStore store, string viewId, string headerForConfig = "")
        {
            return new ColumnViewModel(fieldName, header, store, viewId, headerForConfig);
        }

        public string FieldName { get; }

        public string Header { get; }

        /// <summary>
        /// The header the column selection names it by.
        /// </summary>
        public string HeaderForConfig { get; }

        public string GroupHeader { get; private set; } = Constants.DefaultParameterColumnGroupHeader;

        private bool HasStoredSettings { get; }

        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                Set(ref visibleIndex, value);
                store.Set(viewId, FieldName, visibleIndex, isVisible);
            }
        }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                Set(ref isVisible, value);
                store.Set(viewId, FieldName, visibleIndex, isVisible);
            }
        }

        /// <summary>
        /// The default position; a position the user chose for this view stays.
        /// </summary>
        public ColumnViewModel WithVisibleIndex(int index)
        {
            if (!HasStoredSettings)
            {
                visibleIndex = index;
            }
            return this;
        }

        public ColumnViewModel GrouppedWithin(string groupHeader)
        {
            GroupHeader = groupHeader;
            return this;
        }
    }

    /// <summary>
    /// A band of columns under one header; visible while any of its columns is.
    /// </summary>
    public class ColumnGroupViewModel : NotifyPropertyChangedBase
    {
        public ColumnGroupViewModel(string header, IEnumerable<ColumnViewModel> columns)
        {
            Header = header;
            Columns = columns.ToArray();
        }

        public string Header { get; }

        public ColumnViewModel[] Columns { get; }

        public bool IsVisible => Columns.Any(column => column.IsVisible);
    }
}
