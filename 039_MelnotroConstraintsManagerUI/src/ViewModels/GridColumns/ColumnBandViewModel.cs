/*
 * Describes a grid band header that groups either leaf columns or nested bands. It holds the
 * band's id, its sort state and its fixed side, and it passes visibility changes down to its
 * children. Each constructor fills only one of the two child collections, so the other one stays
 * null.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using DevExpress.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Melnotro.ConstraintsManager.UI.ViewModels.GridColumns
{
    public class ColumnBandViewModel : Melnotro.Controls.Wpf.ColumnDisplayViewModel
    {
        private ColumnSortOrder sortOrder;
        private int sortIndex;
        private FixedStyle fixedStyle;

        /// <summary>
        /// Constructor for bands of leaf columns; ChildrenBands stays null. The sort index is
        /// written straight to the field rather than through SortIndex, so it skips Set, while
        /// Fixed is assigned through its property.
        /// </summary>
        public ColumnBandViewModel(string id, string displayName, bool isVisible, int sortIndex, IEnumerable<ColumnViewModel> childrenColumns,
            FixedStyle fixedStyle = FixedStyle.None)
        {
            DisplayName = displayName;
            IsVisible = isVisible;

            Id = id;
            ChildrenColumns = new ObservableCollectionEx<ColumnViewModel>(childrenColumns);
            Fixed = fixedStyle;
            this.sortIndex = sortIndex;
        }

        /// <summary>
        /// Constructor for nested bands, mirroring the one above; here ChildrenColumns stays null.
        /// </summary>
        public ColumnBandViewModel(string id, string displayName, bool isVisible, int sortIndex, IEnumerable<ColumnBandViewModel> childrenBands,
            FixedStyle fixedStyle = FixedStyle.None)
        {
            DisplayName = displayName;
            IsVisible = isVisible;

            Id = id;
            ChildrenBands = new ObservableCollectionEx<ColumnBandViewModel>(childrenBands);
            Fixed = fixedStyle;
            this.sortIndex = sortIndex;
        }

        public string Id { get; }

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set => Set(ref sortOrder, value);
        }

        public int SortIndex
        {
            get => sortIndex;
            set => Set(ref sortIndex, value);
        }

        public FixedStyle Fixed
        {
            get => fixedStyle;
            set => Set(ref fixedStyle, value);
        }

        public RuleClassType RuleClassType { get; set; }

        public ObservableCollection<ColumnViewModel> ChildrenColumns { get; set; }

        public ObservableCollection<ColumnBandViewModel> ChildrenBands { get; set; }

        public override string ToString() => DisplayName;

        /// <summary>
        /// Applies the same visibility to each direct child column or band after the base update.
        /// The null-conditional calls skip whichever child collection the chosen constructor left
        /// unset.
        /// </summary>
        protected override void SetVisible(bool value)
        {
            base.SetVisible(value);
            ChildrenColumns?.ForEach(c => { c.IsVisible = value; });
            ChildrenBands?.ForEach(b => { b.IsVisible = value; });
        }
    }
}
