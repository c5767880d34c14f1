/*
 * Holds one output job's BOM settings as a parameter list, together with the host's generator and
 * outputer. ExportToParameters and ImportFromParameters exchange the settings with the host as a
 * delimited string. The constructor captures the outputer only when the generator exposes extra
 * info, then runs ResetToDefaults. ResetToDefaults builds a configuration in layers: a preset,
 * then any orders predefined on the outputer, then the settings of an ActiveBOM document. It
 * finally exports the result into Settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Export;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output.Config;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.BOM.Output.OutputJob
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputSettings
    {
        internal IParameterList Settings { get; } = new ParameterList();

        internal IOutputGenerator OutputGenerator { get; private set; }

        internal IOutputer Outputer { get; private set; }

        private IOutputerExtraInfo_Outputer OutputerExtraInfo { get; set; }

        internal string OutputType
        {
            // Null when there is no outputer; OutputConfiguration maps this set name to an output
            // type.
            get { return Outputer?.DM_PredefinedOutput().DM_SetName(); }
        }

        internal TPageOptionsRecord? PageOptions
        {
            get { return OutputerExtraInfo?.GetPageOptions(); }
        }

        public OutputSettings(IOutputGenerator outputGenerator)
        {
            OutputGenerator = outputGenerator;
            // Without the extra-info interface, Outputer and OutputerExtraInfo stay null,
            // OutputType is null and the job resolves to a plain BOM.
            if (outputGenerator is IOutputGeneratorWithExtraInfo outputGeneratorExtraInfo)
            {
                OutputerExtraInfo = outputGeneratorExtraInfo.GetExtraInfo() as IOutputerExtraInfo_Outputer;
                Outputer = OutputerExtraInfo?.GetOutputConfiguration();
            }
            ResetToDefaults();
        }

        /// <summary>
        /// After release, OutputType and PageOptions return null, and OutputConfiguration instances
        /// built on these settings can no longer reach the generator.
        /// </summary>
        public void ReleaseOutputer()
        {
            OutputGenerator = null;
            Outputer = null;
            OutputerExtraInfo = null;
        }

        public void ResetToDefaults()
        {
            // Violations reports carry no BOM settings, so the list is emptied and nothing else is
            // loaded.
            if (string.Equals(OutputType, "BOM_Violations", StringComparison.OrdinalIgnoreCase))
            {
                Settings.Clear();
                return;
            }

            // Compare outputs start from their own preset; every other type starts from the common
            // defaults.
            IBomOutputConfiguration configuration = IsBomCompare()
                ? BomOutputConfiguration.BomCompare
                : BomOutputConfiguration.Defaults;

            // Ensure the document is loaded
            var configSettings = new OutputConfiguration(this);
            var bomDocument = configSettings.Document;

            var sortOrder = Outputer?.DM_PredefinedOutput().DM_SortOrder();
            // Each predefined order overrides the preset only when it is non-empty.
            if (!string.IsNullOrEmpty(sortOrder))
            {
                configuration.SortOrder.Set(sortOrder);
            }

            var groupOrder = Outputer?.DM_PredefinedOutput().DM_GroupOrder();
            if (!string.IsNullOrEmpty(groupOrder))
            {
                configuration.GroupOrder.Set(groupOrder);
            }

            var visibleOrder = Outputer?.DM_PredefinedOutput().DM_VisibleOrder();
            if (!string.IsNullOrEmpty(visibleOrder))
            {
                configuration.VisibleOrder.Set(visibleOrder);
            }

            // This runs after the predefined orders, so an ActiveBOM document's sort and visible
            // orders replace them. Compare outputs never take ActiveBOM settings.
            if (string.Equals(bomDocument?.DM_DocumentKind(), "BOM", StringComparison.OrdinalIgnoreCase) && !IsBomCompare())
            {
                ApplySettingsFromActiveBomDocument(bomDocument, configuration);
            }

            // Apply the configuration to the generator
            configuration.AsExportable<IParameterList>().ExportTo(Settings);
        }

        public void ExportToParameters(out string parameters, char paramDivider)
        {
            // The parameter list is written as one string separated by paramDivider;
            // ImportFromParameters reads the same form back.
            parameters = Settings.AsString(paramDivider);
        }

        public void ImportFromParameters(string parameters, char paramDivider)
        {
            // Imported values go straight into Settings, and generators read them when a
            // BomOutputConfiguration is built from this list.
            Settings.SetParameters(parameters, paramDivider);
        }

        private static void ApplySettingsFromActiveBom(IActiveBomManager manager, IBomOutputConfiguration configuration)
        {
            // Apply all BOM supplier settings
            configuration.SortOrder.AsCopyable<IBomSortOrderOption>().Assign(manager.Options.SortOrder);
            // (Sorting already contains the grouping in the name, so that's probably not needed)
            configuration.GroupOrder.Set((IEnumerable<string>)null);
            configuration.VisibleOrder.AsCopyable<IBomVisibleOrderOption>().Assign(manager.Options.VisibleOrder);
            configuration.VisibleColumns.Value.AsCopyable<IViewModeColumnSet>().Assign(manager.Options.VisibleColumns);
            configuration.Filters.Value.AsCopyable<IViewModeFilterSet>().Assign(manager.Options.Filters);
            configuration.Filter = manager.Options.Filter;

            configuration.General.IncludeVaultData = true;
            // Production quantity, currency and the solution and supplier limits follow the
            // ActiveBOM document's options.
            configuration.General.SupplierProdQty = manager.Options.ProductionQuantity;
            configuration.General.SupplierCurrency = manager.Options.Currency;
            configuration.General.SolutionsPerItem = manager.Options.SolutionsPerItem;
            configuration.General.SuppliersPerSolution = manager.Options.SuppliersPerSolution;
        }

        private void ApplySettingsFromActiveBomDocument(IDocument document, IBomOutputConfiguration configuration)
        {
            IBomManager manager = BomManagerFactory.Instance.GetManagerForDocument(document);
            // A document of kind BOM that is not managed as an ActiveBOM leaves the configuration
            // unchanged.
            if (!manager.IsActiveBom())
            {
                return;
            }
            ApplySettingsFromActiveBom(manager.AsActiveBom(), configuration);
        }

        private bool IsBomCompare()
        {
            // This is an exact, case-sensitive comparison, unlike the case-insensitive violations
            // check in ResetToDefaults.
            return OutputType == "BOM_ReportCompare";
        }
    }
}
