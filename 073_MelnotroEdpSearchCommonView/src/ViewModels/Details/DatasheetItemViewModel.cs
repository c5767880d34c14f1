/*
 * Describes one datasheet link for display. Only DisplayName can change after construction, and
 * SetDisplayName raises the notification that the private setter alone would not.
 */
using Melnotro.Controls.Wpf;
using System;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details
{
    public class DatasheetItemViewModel : NotifyPropertyChangedBase
    {
        public string DisplayName { get; private set; }

        public string ToolTip { get; }

        public string Source { get; }

        public Uri Uri { get; }
        public bool IsExternal { get; }
        public bool IsManufacturer { get; }

        public bool IsIhsMarkit { get; }

        public DatasheetItemViewModel(string displayName, Uri uri, string toolTip, string source, bool isExternal, bool isManufacturer = false)
        {
            DisplayName = displayName;
            Uri = uri;
            ToolTip = toolTip;
            Source = source;
            IsExternal = isExternal;
            IsManufacturer = isManufacturer;

            // An exact, case-sensitive match against one fixed source label; a null Source gives
            // false.
            this.IsIhsMarkit = string.Equals(Source, "IHS Markit");
        }

        public void SetDisplayName(string displayName)
        {
            this.DisplayName = displayName;
            this.RaisePropertyChanged(nameof(DisplayName));
        }
    }
}
