/*
 * View model for one BOM column in the report's column list, raising change notifications for
 * visibility, width, sort state and display order. The alias, icon, provider and details come from
 * the BOM manager's column options and are null when no manager is given, while Name falls back to
 * the parameter name. When a column is made visible, it is placed after the current last visible
 * column through a callback the owner supplies.
 */
using System;
using Melnotro.BOM.Options;
using Melnotro.BOM.Common.UI.Columns;
using System.ComponentModel;
using Melnotro.BOM.Common;
using Melnotro.BOM.Common.UI.Menu;
using Melnotro.BOM.Common.UI;
using Melnotro.BOM.Report.Menu;
using Melnotro.Controls.Wpf;
using Melnotro.BOM.Contracts;
using System.Windows.Forms;

namespace Melnotro.BOM.Report.ViewModels
{
    public class BomReportColumn : NotifyPropertyChangedBase, IColumnViewModel
    {
        /// <summary>
        /// Width reported when none has been set or the stored width is NaN.
        /// </summary>
        public const double DefaultColumnWidth = 100;

        /// <summary>
        /// Supplied by the owning list so the column can ask for the highest visible index among
        /// its siblings.
        /// </summary>
        private readonly Func<int> getCurrentMaxVisibleIndex;
        private readonly IBomManager bomManager;
        private bool visible;
        private int visibleIndex;
        private double? width;
        private int sortIndex;
        private ListSortDirection? sortDirection;

        public BomReportColumn(string parameterName, BomColumnSource source, Func<int> getCurrentMaxVisibleIndex, IBomManager bomManager)
        {
            ParameterName = parameterName;
            Source = source;
            this.getCurrentMaxVisibleIndex = getCurrentMaxVisibleIndex;
            this.bomManager = bomManager;
            var displayName = bomManager?.Options.ColumnsOptions.GetDisplayName(parameterName);
            Name = !string.IsNullOrEmpty(displayName) ? displayName : parameterName;
            Alias = bomManager?.Options.ColumnsOptions.GetAlias(parameterName);
            sortDirection = null;
            // A sort index of -1 and a null direction mark the column as unsorted.
            sortIndex = -1;
        }

        public string ParameterName { get; }

        public string Name { get; }

        public string Alias { get; set; }

        public BomColumnSource Source { get; }

        /// <summary>
        /// Case-insensitive, so "Value" and "VALUE" match the same column.
        /// </summary>
        public bool Is(string parameterName) => String.Equals(parameterName, ParameterName, StringComparison.OrdinalIgnoreCase);

        public bool Visible
        {
            get => visible;
            set
            {
                // Computed before Set changes the field, because only a change from false to true
                // reassigns the index; a column that is already visible keeps its place. Example:
                // with a highest visible index of 4, a newly shown column gets 5.
                var becameVisible = value && !visible;
                _ = Set(ref visible, value);

                if (becameVisible)
                {
                    VisibleIndex = getCurrentMaxVisibleIndex() + 1;
                }
            }
        }

        /// <summary>
        /// Only the Visible property may be edited through the column list.
        /// </summary>
        public bool AllowEditingProperty(string propertyName)
        {
            return propertyName == nameof(Visible);
        }

        public Uri ColumnIconSource => bomManager?.Options.ColumnsOptions.GetColumnIconSource(ParameterName);

        public string ProviderName => bomManager?.Options.ColumnsOptions.GetProviderName(ParameterName);

        public string ExtraDetails => bomManager?.Options.ColumnsOptions.GetExtraDetails(ParameterName);

        public string DisplayName => Alias.OrIf(string.IsNullOrEmpty, Name);

        public double Width
        {
            get { return width.HasValue && !double.IsNaN(width.Value) ? width.Value : DefaultColumnWidth; }
            set
            {
                // A change smaller than 0.000001 is ignored, so rounding noise raises no
                // notification. The first assignment always stores the value, even when it equals
                // the default.
                if (!width.HasValue || Math.Abs(width.Value - value) > 0.000001)
                {
                    width = value;
                    OnPropertyChanged(nameof(Width));
                }
            }
        }

        public int SortIndex
        {
            get => sortIndex;
            set => Set(ref sortIndex, value);
        }

        public ListSortDirection? SortDirection
        {
            get => sortDirection;
            set => Set(ref sortDirection, value);
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set => Set(ref visibleIndex, value);
        }
    }
}
