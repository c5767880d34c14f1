/*
 * Extension helpers that tie a BOM set's live view state to a saved output configuration, and find
 * the template file that configuration names. ApplyTo copies the view mode, visible columns with
 * widths, per-group column lists, sort order, filters and the not-fitted flag into the
 * configuration. IsChangedAgainst compares a subset of those values to tell whether the two
 * differ. Both use the private GetVisibleColumns and GetFilterString helpers, so the written and
 * compared forms match. GetTemplateActualFileName resolves the template through a chain of
 * fallbacks, and UpdateTemplateRevision points the stored template at the latest vault revision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Report.ViewModels;
using Melnotro.Edp.Classes.DataHelpers;
using Rt_EDMS;
using RT_Workspace;
using FileUtils = Melnotro.BOM.FileUtils;

namespace Melnotro.BOM.Report
{
    public static class BomOutputUtils
    {
        /// <summary>
        /// Tries four places in turn: the filename as given if it exists, a cached copy of the
        /// vault revision, the filename resolved against the project's folder when it is relative,
        /// and the filename under the client's design templates folder. Returns an empty string
        /// when none of them exists.
        /// </summary>
        public static string GetTemplateActualFileName(this IGeneralConfiguration configuration, IProject projectAsRootIfPathIsRelative)
        {
            if (System.IO.File.Exists(configuration.TemplateFilename))
            {
                return configuration.TemplateFilename;
            }

            if (!string.IsNullOrEmpty(configuration.TemplateVaultGuid) && EdmsCache.TryGetRevisionDocumentFromVaultCache(configuration.TemplateVaultGuid, configuration.TemplateRevisionGuid, out var cachedFilePath))
            {
                return cachedFilePath;
            }

            // Reached only when neither the literal path nor the vault cache gave a file; with no
            // filename, the path fallbacks below have nothing to combine, so resolution stops
            // here.
            if (string.IsNullOrEmpty(configuration.TemplateFilename))
            {
                return "";
            }

            if (TemplateInfo.IsPathRelative(configuration.TemplateFilename))
            {
                // The project's full path names the project file itself, so its directory is the
                // root for relative template paths.
                var projectFullPath = projectAsRootIfPathIsRelative.DM_ProjectFullPath();
                var projectRoot = System.IO.Path.GetDirectoryName(projectFullPath);
                var fileName = FileUtils.GetAbsolutePath(projectRoot, configuration.TemplateFilename);

                if (System.IO.File.Exists(fileName))
                {
                    return fileName;
                }
            }

            // Reached for relative paths that did not resolve and for absolute paths that do not
            // exist; Path.Combine returns the second argument unchanged when it is rooted.
            var defaultPath = System.IO.Path.Combine(global::DXP.GlobalVars.Client.GetClientAPI().SpecialFolder_DesignTemplates(), configuration.TemplateFilename);

            if (System.IO.File.Exists(defaultPath))
            {
                return defaultPath;
            }

            return "";
        }

        /// <summary>
        /// Leaves the configuration untouched when no latest revision is found, so both GUIDs
        /// change together or not at all.
        /// </summary>
        public static void UpdateTemplateRevision(this IGeneralConfiguration configuration)
        {
            if (EdmsCache.TryGetLatestRevision(configuration.TemplateVaultGuid, configuration.TemplateItemGuid, configuration.TemplateRevisionGuid, out var revision))
            {
                configuration.TemplateItemGuid = revision.GetItemGUID();
                configuration.TemplateRevisionGuid = revision.GetGUID();
            }
        }

        public static void ApplyTo(this IBomSet bomSet, IBomOutputConfiguration configuration)
        {
            var viewMode = bomSet.ViewMode;
            configuration.General.ViewType = viewMode;
            // Stores (column, width) pairs for the current view mode only; the loop below stores
            // the column lists of every group.
            configuration.VisibleOrder.Set(bomSet.GetVisibleColumns());

            foreach (var columnGroup in bomSet.Columns)
            {
                var columns = columnGroup.Value.Select(column => new GridColumnInfo(column.Key, column.Value)).ToList();
                configuration.VisibleColumns.Value[columnGroup.Key] = columns;
            }

            configuration.SortOrder.Set(bomSet.SortOrder);
            configuration.Filter = bomSet.GetFilterString(viewMode);
            // Cleared before refilling so that view modes absent from the BOM set keep no stale
            // filter.
            configuration.Filters.Value.Clear();

            foreach (var filter in bomSet.FilterStrings)
            {
                configuration.Filters.Value[filter.Key] = filter.Value;
            }

            configuration.General.NotFitted = bomSet.ShowNotFitted;
        }

        /// <summary>
        /// Checks only the view type, the visible column order with widths, the current view mode's
        /// filter and the not-fitted flag; sort order and the filters of other view modes are not
        /// compared.
        /// </summary>
        public static bool IsChangedAgainst(this IBomSet bomSet, IBomOutputConfiguration configuration)
        {
            if (configuration.General.ViewType != bomSet.ViewMode)
            {
                return true;
            }

            var viewMode = bomSet.ViewMode;

            if (!configuration.VisibleOrder.SequenceEqual(bomSet.GetVisibleColumns()))
            {
                return true;
            }

            if (!string.Equals(configuration.Filter, bomSet.GetFilterString(viewMode)))
            {
                return true;
            }

            if (configuration.General.NotFitted != bomSet.ShowNotFitted)
            {
                return true;
            }

            return false;
        }

        private static IEnumerable<Tuple<string, int>> GetVisibleColumns(this IBomSet bomSet)
        {
            // A column with no width gets 100, so an unset width and an explicit width of 100
            // compare equal.
            return bomSet.Columns[bomSet.ViewMode].Select(colInfo => Tuple.Create(colInfo.Key, colInfo.Value.GetValueOrDefault(100)));
        }

        private static string GetFilterString(this IBomSet bomSet, ActiveBomViewMode viewMode)
        {
            // A view mode with no filter yields an empty string rather than null.
            if (!bomSet.FilterStrings.TryGetValue(viewMode, out var filter))
            {
                return string.Empty;
            }

            return filter;
        }
    }
}
