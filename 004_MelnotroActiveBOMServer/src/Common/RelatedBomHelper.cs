/*
 * Static helpers for comparing the active BOM with a related system BOM and for acting on the
 * result. CompareActiveAndSystemBoms first exports the active BOM to a temporary system BOM file.
 * It then uses the UI dispatcher to build a compare manager from the target and that file,
 * configure its parameters and write the result as JSON, which GetComparisonResultV2 reads back.
 * Option changes are wrapped in SystemBomDefaultStateSetter, which restores the saved options on
 * dispose. Other members grade issue levels, test modification types, look up parameters
 * case-insensitively and open part or component search panels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Columns.Core.ColumnsSourceBehavior;
using Melnotro.ActiveBOM.Server.Common.ComparisonResult;
using Melnotro.BOM;
using Melnotro.BOM.Common.Base;
using Melnotro.BOM.Options;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;
using DXP;

namespace Melnotro.ActiveBOM.Server.Common
{
    public static class RelatedBomHelper
    {
        public const string ComparisonResultFileName = "ComparisonResult.json";
        public const int MaxDepthSolutiunsToCompare = 4;
        
        /// <summary>
        /// A new list is built on every access. Keys are matched with List.Contains, so their case
        /// must match exactly.
        /// </summary>
        public static List<string> ParametersExcludedFromDisplaying => new List<string> {"VaultGUID", "ItemGUID", "RevisionGUID"};
        
        public static string GetEnterpriseVaultHostName()
        {
            // Returns null if the server manager or the enterprise vault is not available.
            return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetHostName();
        }
        
        public static void OpenPartialUrl(string partialUrl)
        {
            if (!string.IsNullOrEmpty(partialUrl))
            {
                var partUrl = GetEnterpriseVaultHostName();
                if (!string.IsNullOrEmpty(partUrl))
                {
                    // Host name and partial URL are concatenated as they are, and nothing is
                    // started if either one is null or empty.
                    ProcessHelper.SafeStartProcess(partUrl + partialUrl);
                }    
            }
        }

        /// <summary>
        /// Picks the most severe level with the precedence Invalid, Warning, Notification,
        /// otherwise Valid. An empty sequence gives Valid, and [Notification, Warning] gives
        /// Warning. The sequence may be enumerated up to three times.
        /// </summary>
        public static IssueLevel GetIssueLevel(this IEnumerable<IssueLevel> issueLevels)
        {
            var result = IssueLevel.Valid;
            if (issueLevels.Contains(IssueLevel.Invalid))
            {
                result = IssueLevel.Invalid;
            }
            else if (issueLevels.Contains(IssueLevel.Warning))
            {
                result = IssueLevel.Warning;
            }
            else if (issueLevels.Contains(IssueLevel.Notification))
            {
                result = IssueLevel.Notification;
            }

            return result;
        }

        public static IssueLevel GetIssueLevel(this BomItem bomItem)
        {
            // ToList materializes the levels once, so the Select is not re-run by each Contains
            // call above.
            return bomItem.Issues.Select(issue => issue.Level).ToList().GetIssueLevel();
        }

        public static string GetIssuesSummary(this BomItem bomItem)
        {
            // The summaries are joined with a newline character between them.
            return bomItem.Issues.Select(issue => issue.Summary).Join("\n");
        }

        public static bool IsAdded(this IItem item)
        {
            return item.ModificationType == ModificationType.Added;
        }

        public static bool IsRemoved(this IItem item)
        {
            return item.ModificationType == ModificationType.Removed;
        }

        public static bool IsUpdated(this IItem item)
        {
            return item.ModificationType == ModificationType.Updated;
        }

        public static bool TryGetParameterValue(this IItem iitemV2, string parameterName, out string parameterValue)
        {
            // Finds the first key equal to parameterName ignoring case, then reads that key
            // exactly: "partnumber" finds a key "PartNumber". If several keys differ only by case,
            // the first in enumeration order wins.
            var paramKey = iitemV2.Parameters.Keys.FirstOrDefault(param => string.Equals(param, parameterName, StringComparison.OrdinalIgnoreCase))
                           ?? string.Empty;
            var found = iitemV2.Parameters.TryGetValue(paramKey, out var value);
            // When the lookup fails, the out value is the empty string rather than null.
            parameterValue = found
                ? value
                : string.Empty;
            return found;
        }

        public static void OpenInMPS(string searchText)
        {
            // The panel-show command is sent before the search command, so the search goes to a
            // panel that has already been shown.
            Utils.MessageRouterSendCommandToModule("Client:CustomizeResources", "ObjectKind=Panel|Action=Show|Id=Melnotro.Edp.PartSearch.Plugin");
            Utils.MessageRouterSendCommandToModule("Melnotro.Edp.PartSearch.Plugin:SearchPart", searchText);
        }

        public static void CompareInMPS(string compareText)
        {
            Utils.MessageRouterSendCommandToModule("Client:CustomizeResources", "ObjectKind=Panel|Action=Show|Id=Melnotro.Edp.PartSearch.Plugin");
            // Uses the same two-step order as OpenInMPS, and also records a feature-usage event
            // for the comparison.
            Utils.MessageRouterSendCommandToModule("Melnotro.Edp.PartSearch.Plugin:CompareParts", compareText);
            BomAnalyticsMonitor.TrackFeature("BOMP.CoDesign.Compare");
        }
        
        public static void OpenInComponents(string searchText)
        {
            // Shows the component search panel, then asks it to search all revisions for the text.
            Utils.MessageRouterSendCommandToModule("Client:CustomizeResources", "ObjectKind=Panel|Action=Show|Id=Melnotro.Edp.ComponentSearch.Plugin");
            Utils.MessageRouterSendCommandToModule("Melnotro.Edp.ComponentSearch.Plugin:SearchComponentAllRevisions", searchText);
        }

        public static bool CompareActiveAndSystemBoms(string systemBomTargetPath, IActiveBomManager activeBomManager, string comparisonResultPath)
        {
            // GetTempFileName creates an empty file at once; it is removed so that only the export
            // can create it. The exported file is not deleted here.
            var activeBomPath = Path.GetTempFileName();
            File.Delete(activeBomPath);

            // An empty target path or a failed export returns false before any comparison work is
            // done.
            if (string.IsNullOrEmpty(systemBomTargetPath) || !ExportActiveBomToSystemBomXml(activeBomManager, activeBomPath))
            {
                return false;
            }

            // Invoke blocks until the delegate has finished on the UI thread, so the File.Exists
            // check below sees its output. The setter restores the active BOM manager's options
            // when the block ends, even if an exception is thrown.
            Application.Current.Dispatcher.Invoke(() =>
            {
                using var setter = new SystemBomDefaultStateSetter(activeBomManager);
                var relatedBomManager = BomManagerFactory.Instance.GetManagerForSystemBom(systemBomTargetPath);
                BomManagerFactory.SetupOptionsForCompare(relatedBomManager);
                // The comparison JSON is written only when the factory implements
                // RT_BOM2.IBomManagerFactory. Otherwise the result depends only on whether a file
                // already exists at comparisonResultPath.
                if (BomManagerFactory.Instance is RT_BOM2.IBomManagerFactory updatedBomManagerFactory)
                {
                    var additionalOptions = new BOM.Options.BomCompareAdditionalOptions
                    {
                        MoveSourcePartChoicesIntoAlternates = true,
                        IncludeSupplierData = GlobalVars.InternalOptions?.ReadFeatureBoolean("BOM.CoDesign.Comparison.IncludeSupplierData", false)
                                              ?? false
                    };
                    var manager = updatedBomManagerFactory.GetManagerForCompareSystemBomsEx(systemBomTargetPath, activeBomPath, new BOM.Proxy.ProxyBomCompareAdditionalOptions(additionalOptions));
                    
                    // Configuration comes before UpdateSchema(false) and the JSON export, and both
                    // then run on the configured manager.
                    ConfigureBomCompareManager(manager);
                    manager.UpdateSchema(false);
                
                    manager.ExportSchemaEncoding("Json", comparisonResultPath, RT_BOM2.TBomExportEncoding.eBOM_ExpTextEncoding_UTF8);
                }
            });
            return File.Exists(comparisonResultPath);
        }

        private static void ConfigureBomCompareManager(RT_BOM2.IBomManager manager)
        {
            var managerOptions = manager.GetOptions();
            // Multi-variant mode is always turned on. The comparison and output parameter lists
            // are added only when the options object implements IBomCompareManagerOptions.
            managerOptions.SetMultiVariant(true);
            if (managerOptions is RT_BOM2.IBomCompareManagerOptions compareManagerOptions)
            {
                foreach (var parameterForComparison in ComparisonOptionsHelper.CodesignerParametersForComparison)
                {
                    compareManagerOptions.AddParameterForComparison(parameterForComparison);
                }

                foreach (var parameterForOutput in ComparisonOptionsHelper.CodesignerParametersForOutput)
                {
                    compareManagerOptions.AddAllowedParameter(parameterForOutput);
                }
            }
        }

        public static IBomComparisonV2 GetComparisonResultV2(string comparisonResultJsonPath)
        {
            return BOM.Export.BomExportFactory.ExportManager.GetBomComparisonResultV2FromJson(comparisonResultJsonPath);
        }

        /// <summary>
        /// Exports active bom to system bom with default settings. 
        /// </summary>
        /// <param name="outFilePath">Target file path</param>
        /// <returns>True if the file has been created and false otherwise</returns>
        public static bool ExportActiveBomToSystemBomXml(IActiveBomManager bomManager, string outFilePath)
        {
            // Runs synchronously on the UI thread. The export uses System view mode, no filters
            // and alternatives included, and the previous options are restored once it finishes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                using var setter = new SystemBomDefaultStateSetter(bomManager);
                bomManager.Options.ViewMode = ActiveBomViewMode.System;
                bomManager.Options.Filters.Clear();
                bomManager.Options.IncludeAlternatives = true;

                bomManager.Export("SystemBOM", outFilePath);
            });
            return File.Exists(outFilePath);
        }

        private class SystemBomDefaultStateSetter : IDisposable
        {
            private readonly IActiveBomManager bomManager;
            /// <summary>
            /// Opaque snapshot taken from the options' persist-state interface and handed back
            /// unchanged to RestoreState in Dispose.
            /// </summary>
            private readonly object savedOptionsState;

            /// <summary>
            /// Captures the current options before changing them, so Dispose returns the manager to
            /// its earlier state. Both callers use it with a using declaration.
            /// </summary>
            public SystemBomDefaultStateSetter(IActiveBomManager bomManager)
            {
                this.bomManager = bomManager;

                savedOptionsState = bomManager.Options.AsPersistState().GetState();

                bomManager.Options.ViewMode = ActiveBomViewMode.System;
                bomManager.Options.Filters.Clear();
                bomManager.Options.IncludeAlternatives = true;
            }
            
            public void Dispose()
            {
                bomManager.Options.AsPersistState().RestoreState(savedOptionsState);
            }
        }
    }
}
