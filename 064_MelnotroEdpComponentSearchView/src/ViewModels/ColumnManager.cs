using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The columns of a search context's results grid: made from the stored settings or the
    /// source's default fields and the found components' parameters, and stored back.
    /// </summary>
    public class ColumnManager
    {
        public ObservableCollectionEx<ColumnViewModel> Columns { get; } = new ObservableCollectionEx<ColumnViewModel>();

        public SearchResultSettings GetSettings() => new SearchResultSettings
        {
            Columns = Columns.Select(c => new SearchResultColumnSettings
            {
                FieldName = c.FieldName,
                IsVisible = c.IsVisible,
                Width = c.Width,
                SortOrder = (int)c.SortOrder,
                GroupIndex = c.GroupIndex
            }).ToList()
        };

        public void ApplySettings(SearchResultSettings settings)
        {
            if (settings?.Columns == null || settings.Columns.Count == 0)
            {
                return;
            }

            Columns.Clear();
            foreach (var stored in settings.Columns)
            {
                Columns.Add(new ColumnViewModel(stored.FieldName, stored.IsVisible)
                {
                    Width = stored.Width,
                    SortOrder = (ColumnSortOrder)stored.SortOrder,
                    GroupIndex = stored.GroupIndex,
                    NeedsBestFit = stored.Width <= 0
                });
            }
        }

        /// <summary>
        /// The first results give the columns: the source's default fields shown, the other
        /// parameters of the found components hidden; stored columns win.
        /// </summary>
        public void EnsureColumns(ISearchSource searchSource, IEnumerable<ComponentViewModel> items)
        {
            var defaults = searchSource?.DefaultFields ?? new List<string>();
            foreach (var field in defaults.Where(f => Columns.All(c => c.FieldName != f)))
            {
                Columns.Add(new ColumnViewModel(field, true));
            }

            var others = items.SelectMany(i => i.Component.DisplayedParameters ?? new List<Melnotro.Edp.ComponentSearch.Interfaces.Dto.ComponentParameter>())
                .Select(p => p.Name).Distinct();
            foreach (var field in others.Where(f => Columns.All(c => c.FieldName != f)).ToList())
            {
                Columns.Add(new ColumnViewModel(field, false));
            }
        }
    }
}
