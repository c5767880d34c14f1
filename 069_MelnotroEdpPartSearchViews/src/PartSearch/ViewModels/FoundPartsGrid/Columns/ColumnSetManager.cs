/*
 * Builds the found-parts grid column set and stores each column's visibility, sort index and width
 * through ISettingsManager. Settings are keyed by category id and column display name, and
 * defaults apply the first time. Five fixed columns come first, followed by one Parameter column
 * per parameter name, grouped by GroupingManager; only columns in the "Most Relevant" group start
 * visible. On a rebuild, visibility from the previous column set overrides the stored value for
 * matching ids. UpdateColumns and SaveColumnSettings write values back and then persist them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    class ColumnSetManager
    {
        /// <summary>
        /// Parameter columns default to visible only when their group key equals this string
        /// exactly.
        /// </summary>
        private const string MostRelevantGroup = "Most Relevant";
        private const string ColumnNamePartNumber = "Manufacturer Part";
        private const string ColumnNameModels = "Models";
        private const string ColumnNameDescription = "Description";
        private const string ColumnNameCategory = "Category";
        private const string ColumnNameSupplySummary = "Supply Info";

        private readonly ISettingsManager settingsManager;

        public ColumnSetManager(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
        }

        public ObservableCollectionEx<ColumnViewModel> BuildGridColumns(
            string categoryId, IReadOnlyCollection<ColumnViewModel> previousColumnsSet,
            IEnumerable<FoundPartViewModel> foundParts, ParameterGrouping parameterGrouping)
        {
            var columns = new ObservableCollectionEx<ColumnViewModel>(
                EnumerateColumns(categoryId, foundParts, parameterGrouping));

            // On a first build there is no previous set, so stored or default visibility stands.
            if (previousColumnsSet == null) return columns;

            // Save the previously set visibility before replacing the whole set
            var previousVisibilitySet = previousColumnsSet.ToDictionarySkipDuplicates(
                col => col.Id, col => col.IsVisible);
            // A column whose id is missing from the previous set keeps the visibility read from
            // settings.
            foreach (var column in columns)
            {
                if (previousVisibilitySet.TryGetValue(column.Id, out var isVisible))
                    column.IsVisible = isVisible;
            }

            return columns;
        }

        private IEnumerable<ColumnViewModel> EnumerateColumns(
            string categoryId, IEnumerable<FoundPartViewModel> foundParts,
            ParameterGrouping parameterGrouping)
        {
            // Fixed columns always come first, in this order, and all default to visible.
            yield return CreateColumnViewModel(categoryId, ColumnNameModels, ColumnType.Model, true);
            yield return CreateColumnViewModel(
                categoryId, ColumnNamePartNumber, ColumnType.PartNumber, true);
            yield return CreateColumnViewModel(categoryId, ColumnNameDescription, ColumnType.Description, true);
            yield return CreateColumnViewModel(categoryId, ColumnNameCategory, ColumnType.Category, true);
            yield return CreateColumnViewModel(categoryId, ColumnNameSupplySummary, ColumnType.SupplySummary, true);

            // Parameter columns follow in the enumeration order of the grouping's Groups
            // dictionary.
            var currentPartsGrouping = GroupingManager.CreateFromManyParts(foundParts, parameterGrouping);
            foreach (var pair in currentPartsGrouping.Groups)
            {
                var groupName = pair.Key;
                var groupFieldNames = pair.Value;
                // An empty group contributes no columns.
                if (groupFieldNames.Count == 0)
                    continue;
                foreach (var column in MakeGroupBand(categoryId, groupName, groupFieldNames))
                    yield return column;
            }
        }

        private IEnumerable<ColumnViewModel> MakeGroupBand(
            string categoryId, string groupName, IEnumerable<string> fieldNames)
        {
            return fieldNames.Select(fieldName => CreateColumnViewModel(
                categoryId, fieldName, ColumnType.Parameter, groupName == MostRelevantGroup));
        }

        /// <summary>
        /// The id is the column name, so Id and DisplayName are equal; the previous-set matching
        /// and the settings keys both rely on that. For category "C1" and column "Models" the keys
        /// are "C1/Models", "C1/ModelsSortIndex" and "C1/ModelsWidth", with defaults of the given
        /// visibility, int.MaxValue and NaN. The casts expect each stored value to have those
        /// types.
        /// </summary>
        public ColumnViewModel CreateColumnViewModel(
            string categoryId, string columnName, ColumnType columnType, bool defaultVisibility)
        {
            var id = columnName;

            var visibility = (bool) settingsManager.GetOrCreateSetting(
                    GetColumnVisibilitySettingName(categoryId, columnName), defaultVisibility)
                .SettingValue;

            var sortIndex = (int)settingsManager.GetOrCreateSetting(
                    GetColumnSortIndexSettingName(categoryId, columnName), int.MaxValue)
                .SettingValue;

            var width = (double)settingsManager.GetOrCreateSetting(
                    GetColumnWidthSettingName(categoryId, columnName), double.NaN)
                .SettingValue;

            return new ColumnViewModel(id, columnName, columnType, visibility, sortIndex, width, categoryId);
        }

        /// <summary>
        /// Each column's sort index becomes its position in columnsSource, found with IndexOf.
        /// Width is not written here.
        /// </summary>
        public void UpdateColumns(string categoryId, IList<ColumnDisplayViewModel> columnsSource)
        {
            foreach (var column in columnsSource)
            {
                var columnSortIndex = columnsSource.IndexOf(column);
                UpdateBaseDisplaySettings(categoryId, columnSortIndex, column);
            }

            settingsManager.SaveSettings();
        }

        /// <summary>
        /// Uses each column's own SortIndex. A width that is not absolute is stored as NaN, the
        /// same default CreateColumnViewModel reads back.
        /// </summary>
        public void SaveColumnSettings(string categoryId, IList<ColumnViewModel> columnsSource)
        {
            foreach (var column in columnsSource)
            {
                UpdateBaseDisplaySettings(categoryId, column.SortIndex, column);
                //Save width
                var width = column.Width.IsAbsolute ? column.Width.Value : double.NaN;
                settingsManager.GetOrCreateSetting(
                        GetColumnWidthSettingName(categoryId, column.DisplayName), double.NaN)
                    .SettingValue = width;
            }

            settingsManager.SaveSettings();
        }

        /// <summary>
        /// Settings are created if missing and then overwritten with the current visibility and
        /// sortIndex, so both are always written.
        /// </summary>
        private void UpdateBaseDisplaySettings(
            string categoryId, int sortIndex, ColumnDisplayViewModel columnDisplayViewModel)
        {
            var visibility = columnDisplayViewModel.IsVisible;
            var visibilitySetting = settingsManager.GetOrCreateSetting(
                GetColumnVisibilitySettingName(categoryId, columnDisplayViewModel.DisplayName), visibility);

            var sortIndexSetting = settingsManager.GetOrCreateSetting(
                GetColumnSortIndexSettingName(categoryId, columnDisplayViewModel.DisplayName), int.MaxValue);

            visibilitySetting.SettingValue = visibility;
            sortIndexSetting.SettingValue = sortIndex;
        }

        /// <summary>
        /// The visibility key has no suffix; the sort index and width keys append "SortIndex" and
        /// "Width" to the same prefix.
        /// </summary>
        private string GetColumnVisibilitySettingName(string categoryId, string columnName)
            => categoryId + "/" + columnName;

        private string GetColumnSortIndexSettingName(string categoryId, string columnName)
            => categoryId + "/" + columnName + "SortIndex";

        private string GetColumnWidthSettingName(string categoryId, string columnName)
            => categoryId + "/" + columnName + "Width";
    }
}
