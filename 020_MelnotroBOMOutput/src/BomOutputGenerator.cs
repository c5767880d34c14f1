/*
 * Builds bill-of-materials outputs. It creates a BOM manager for either a whole project or a
 * single document, copies settings both ways between the stored output configuration and the
 * manager's options, refreshes the BOM data and hands it to a named exporter together with a
 * parameter list that templates can use. The constructor must run its steps in order. The BOM
 * manager has to exist before the legacy filter is reconciled and before general settings are
 * imported from it. GenerateOutput and ShowConfigurationDialog both go through GetBomManager and
 * UpdateBomIfRequired, so the manager's options always mirror Configuration at the moment of
 * export or display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Contracts;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM;
using Melnotro.BOM.Common.XTraceLogging;
using Melnotro.BOM.Contracts;
using Melnotro.BOM.Export;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Output.OutputJob;
using Melnotro.BOM.Report;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Dxp.Contracts;
using Melnotro.Dxp.Interfaces.Common;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using RT_TypedValue;
using Rt_EDMS;

namespace Melnotro.BOM.Output
{
    internal class BomOutputGenerator : BaseOutputGenerator, IBomOutputGenerator, IBaseOutputGenerator
    {
        #region Props

        /// <summary>
        /// Read from the factory on every access; the exporter lookups below all go through this
        /// manager.
        /// </summary>
        private static IBomExportManager ExportManager => BomExportFactory.ExportManager;

        /// <summary>
        /// Falls back to the configured document path when no Document is loaded or it reports no
        /// file name.
        /// </summary>
        private string DocumentFileName => Document?.DM_FileName() ?? OutputConfiguration.DocumentPath;

        /// <summary>
        /// The exporter is picked by the batch mode setting. GetOutputFileNames,
        /// GetOutputFileExtension and GenerateOutput all resolve it by this name, so changing
        /// BatchMode changes the output format everywhere.
        /// </summary>
        private string ExporterName => Configuration.General.BatchMode.ToExporterName();

        public IBomOutputConfiguration Configuration { get; }

        /// <summary>
        /// The title is built in layers: the source description, then an optional variant prefix,
        /// then the output name. Example: output "BOM", project "P1.prj", PCB "B1.pcb", variant
        /// "V1", view not All, gives "BOM for Variant [V1] of Project [P1.prj] (PCB Document :
        /// B1.pcb)".
        /// </summary>
        public virtual string ReportTitle
        {
            get
            {
                string title;
                if (DataSource == BomDataSource.Project)
                {
                    // The PCB file appears only when PCB data is included and a PCB document is
                    // set; otherwise placeholder text is shown.
                    var pcbDoc = Configuration.General.IncludePcbData && PcbDocument != null
                            ? "PCB Document : " + PcbDocument.DM_FileName()
                            : "No PCB Document Selected";
                    title = $"Project [{Project.DM_ProjectFileName()}] ({pcbDoc})";
                }
                else
                {
                    // A null Document gives a null kind, which GetDescriptionForDocumentKind turns
                    // into "Document".
                    var docDescr = GetDescriptionForDocumentKind(Document?.DM_DocumentKind());
                    title = $"{docDescr} [{DocumentFileName}]";
                }
                // The variant prefix is dropped in the All view mode even when a variant is
                // selected.
                if (ProjectVariant != null && Configuration.General.ViewType != ActiveBomViewMode.All)
                    title = $"Variant [{ProjectVariant.DM_Description()}] of {title}";
                title = OutputConfiguration.OutputName + " for " + title;

                return title;
            }
        }

        public string InternalErrorMessage { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// CreateBomManager must come before GetConfigurationFilterV1 and ImportGeneralParameters,
        /// because both read BomManager. The import runs last, so when it copies from an active BOM
        /// its Filter and Filters overwrite what the legacy filter conversion just stored.
        /// </summary>
        public BomOutputGenerator(OutputConfiguration outputConfiguration,
            IBomOutputConfiguration configuration) : base(outputConfiguration)
        {
            Configuration = configuration;
            BomOutputUtils.UpdateTemplateRevision(Configuration.General);
            BomManager = CreateBomManager();
            GetConfigurationFilterV1();
            ImportGeneralParameters();
        }

        #endregion

        #region IBomOutputGenerator

        /// <summary>
        /// The manager is replaced only when the configured PCB file has changed, and the
        /// configuration is pushed into its options on every call. Callers must use the returned
        /// instance rather than cache an older one.
        /// </summary>
        public override IBomManager GetBomManager()
        {
            RecreateBomManagerIfNeeded();
            ApplyConfiguration();
            return BomManager;
        }

        public override IEnumerable<string> GetOutputFileNames()
        {
            // This export configuration exists only to ask the exporter for names. It targets the
            // configured base name with a trailing "." and the current template. An unknown
            // exporter name yields an empty sequence.
            var exportConfig = ExportManager.CreateExportConfiguration(OutputConfiguration.TargetFileNameWithoutExtension + ".");
            exportConfig.TemplateFilePath = GetTemplateFileName();
            return ExportManager.GetExporterByName(ExporterName)?.GetOutputFileNames(exportConfig) ?? Enumerable.Empty<string>();
        }

        public override string GetOutputFileExtension()
        {
            // No target file is given here; only the template path is set. The result is null when
            // no exporter matches ExporterName.
            var exportConfig = ExportManager.CreateExportConfiguration();
            exportConfig.TemplateFilePath = GetTemplateFileName();
            return ExportManager.GetExporterByName(ExporterName)?.GetOutputFileExtension(exportConfig);
        }

        /// <summary>
        /// Forwards exporter progress to the DXP.Utils percent calls and keeps no state of its own.
        /// </summary>
        private class ExportProgress : IProgressCallback
        {
            public void Init(string initialString, int totalCount)
            {
                DXP.Utils.PercentInit(initialString, totalCount);
            }

            public void Update(int amountToIncrement)
            {
                DXP.Utils.PercentUpdateByNumber(amountToIncrement);
            }

            public void Finish()
            {
                DXP.Utils.PercentFinish();
            }
        }

        public override string[] GenerateOutput(
            string targetFolder,
            string targetFileName,
            bool notifyGenerationFinished,
            bool notifyIssues,
            bool overwriteTemplatePrintSettings,
            bool fullMarkupForNoTemplate)
        {
            // Empty arguments fall back to the configuration. The target folder is joined only
            // onto the default name built here; a caller-supplied file name is used as given.
            // Example: folder "C:\Out", base "BOM", extension ".xlsx" gives "C:\Out\BOM.xlsx".
            if (string.IsNullOrEmpty(targetFolder))
                targetFolder = OutputConfiguration.TargetFolder;
            if (string.IsNullOrEmpty(targetFileName))
            {
                targetFileName = OutputConfiguration.TargetFileNameWithoutExtension + GetOutputFileExtension();
                if (!System.IO.Path.IsPathRooted(targetFileName))
                    targetFileName = System.IO.Path.Combine(targetFolder, targetFileName);
            }
            // Taking the manager from GetBomManager applies the current configuration before the
            // update decides whether a refresh is needed.
            var manager = GetBomManager();
            UpdateBomIfRequired(manager);
            // Issues go to the messages panel only when the caller asks for it, issues exist and
            // the configuration enables violation reporting.
            if (notifyIssues && manager.IssuesAvailable() && Configuration.General.ReportBOMViolationsInMessages)
                ReportBOMIssuesInMessages(manager);
            var exportConfig = ExportManager.CreateExportConfiguration(targetFileName);
            exportConfig.TemplateFilePath = GetTemplateFileName();
            // Parameters are filled before export so the template can reference title, totals,
            // project and release fields.
            SetExportParameters(exportConfig.Parameters);
            exportConfig.PageOptions.SetPageOptions(OutputConfiguration.PageOptions);
            // Both flags are only ever switched on here. When the arguments are false, whatever
            // CreateExportConfiguration set stays in place.
            if (overwriteTemplatePrintSettings)
                exportConfig.ApplyPageOptionsForTemplatedOutput = true;
            if (fullMarkupForNoTemplate)
                exportConfig.FullMarkupForNotTemplatedOutput = true;
            string[] files;
            try
            {
                files = ExportManager.Export(ExporterName, manager, exportConfig, new ExportProgress());
                // Notification, adding outputs to the project and opening the first file all
                // happen only after Export has returned without throwing.
                if (notifyGenerationFinished)
                {
                    foreach (var file in files)
                        OutputConfiguration.NotifyFileGenerated(file);
                    if (OutputConfiguration.AddToProject)
                        foreach (var file in files)
                            Project.DM_AddGeneratedDocument(file);
                    if (OutputConfiguration.OpenOutputs)
                        Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(files[0]);
                }
            }
            catch (ExcelNotFoundException ex)
            {
                // Only the missing-Excel case is logged to the messages panel, then rethrown;
                // other exceptions propagate without a message.
                ReportErrorInMessages("BOM Export (" + ExporterName + ")", ex);
                throw;
            }
            return files;
        }

        #region Dialog

        public bool ShowConfigurationDialog(out bool isNeedUpdateActiveBomView, out string bomDocumentFileName)
        {
            try
            {
                // The loading dialog is hidden in finally, so a failing update cannot leave it on
                // screen; the report dialog opens only after the BOM is current.
                DialogService.ShowLoadingProgressDialog("Loading...", "", 0);
                var manager = GetBomManager();
                UpdateBomIfRequired(manager);
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
            bool ok = BomReportService.Show(this, out var refreshDocument);
            // A refresh is requested only for an active BOM document and only when the dialog says
            // the document changed.
            isNeedUpdateActiveBomView = BomManager.IsActiveBom() && refreshDocument;
            bomDocumentFileName = BomManager.DocumentFileName;
            // The legacy filter string is rewritten only on OK; cancelling leaves FilterV1 as it
            // was.
            if (ok)
                SetConfigurationFilterV1();
            return ok;
        }

        public override bool ShowConfigurationDialog()
        {
            // Same flow, with both out values discarded.
            return ShowConfigurationDialog(out var _, out var _);
        }

        #endregion Dialog

        /// <summary>
        /// Put active bom configuration to internal configuration
        /// </summary>
        public void ImportConfigurationFromBomDocument()
        {
            // Copies view, sort, group, column and filter state from the managers into
            // Configuration. This reads ActiveBomManager.Options directly, so an active BOM
            // manager must be present.
            RestoreBomOptionsState(BomManager);
            Configuration.General.ViewType = ActiveBomManager.Options.ViewMode;
            Configuration.General.BomSetName = ActiveBomManager.Options.ActiveBomSet?.Name;
            // Auto sort is stored as an empty sort order. ApplyConfiguration reverses this by
            // setting AutoSort when SortOrder has no entries, so the setting survives a round
            // trip.
            if (BomManager.Options.AutoSort)
            {
                Configuration.SortOrder.Set("");
            }
            else
            {
                Configuration.SortOrder.AsCopyable().Assign(BomManager.Options.SortOrder);
            }
            Configuration.GroupOrder.AsCopyable().Assign(BomManager.Options.GroupOrder);
            Configuration.VisibleOrder.AsCopyable().Assign(BomManager.Options.VisibleOrder);

            Configuration.VisibleColumns.Value.AsCopyable().Assign(ActiveBomManager.Options.VisibleColumns);
            Configuration.Filter = BomManager.Options.Filter;
            Configuration.Filters.Value.AsCopyable().Assign(ActiveBomManager.Options.Filters);
        }


        protected static string GetDescriptionForDocumentKind(string documentKind)
        {
            // A null or empty kind, a missing client or an unknown window kind all give the
            // generic "Document".
            var serverWindow = string.IsNullOrEmpty(documentKind) ? null : DXP.GlobalVars.Client?.GetWindowKindByName(documentKind);
            return serverWindow == null ? "Document" : serverWindow.GetWindowKindDescription();
        }

        protected override IBomManager CreateBomManager()
        {
            // The manager is built for the PCB document that matches the configured PCB file name.
            return CreateBomManager(GetPcbDocumentFirstOrDefault(Configuration.PcbDocumentFileName));
        }

        #endregion IBomOutputGenerator

        #region Private

        private void RecreateBomManager()
        {
            BomManager = CreateBomManager();
        }

        protected virtual bool RecreateBomCondition()
        {
            // True only when a PCB file name is configured and differs, ignoring case, from the
            // manager's. An empty configured name never forces a rebuild, and "board.pcb" against
            // "BOARD.PCB" counts as the same file.
            return !string.IsNullOrEmpty(Configuration.PcbDocumentFileName) && !string.Equals(BomManager.PcbDocumentFileName,
                Configuration.PcbDocumentFileName,
                StringComparison.OrdinalIgnoreCase);
        }

        private void RecreateBomManagerIfNeeded()
        {
            if (RecreateBomCondition())
                RecreateBomManager();
        }

        /// <summary>
        /// BOM should be updated before "Filter" dialog or export.
        /// </summary>
        private void UpdateBomIfRequired(IBomManager manager)
        {
            // A vault refresh is forced when settings are not being force-updated and vault
            // parameters are included. Because GetBomManager ran ApplyConfiguration first,
            // IncludeVaultParameters reflects Configuration.General.IncludeVaultData.
            var forceUpdateVaultData = !OutputConfiguration.ForceUpdateSettings
                && manager.Options.IncludeVaultParameters;
            if (manager.UpdateRequired | forceUpdateVaultData)
            {
                DXP.Utils.StatusBarSetState(-10, "Preparing Bill of Materials...");
                try
                {
                    manager.Update(false, forceUpdateVaultData);
                }
                finally
                {
                    // The status bar is reset in finally, so a failed update does not leave the
                    // preparing text showing.
                    DXP.Utils.StatusBarSetState(-11, "");
                }
            }
        }

        private void GetConfigurationFilterV1()
        {
            // A stored legacy filter is converted back only when it exists and no longer matches
            // what the current Filter would produce. This stops an unchanged legacy string from
            // overwriting a newer Filter. A non-empty result is also stored under the current view
            // type.
            if (string.IsNullOrEmpty(Configuration.FilterV1))
                return;
            // check that current filters is equals to generated v1.
            if (string.Equals(ConvertConfigurationFilterToV1(), Configuration.FilterV1, StringComparison.OrdinalIgnoreCase))
                return;
            Configuration.Filter = Filtering.ConvertFilter.FromFilterStringV1(Configuration.FilterV1, GetPropertyIdNameCollection());
            if (!string.IsNullOrEmpty(Configuration.Filter))
                Configuration.Filters.Value[Configuration.General.ViewType] = Configuration.Filter;
        }

        private void SetConfigurationFilterV1()
        {
            // An empty Filter clears the legacy string. Otherwise the conversion result is stored,
            // which is "" if conversion fails.
            Configuration.FilterV1 = string.IsNullOrEmpty(Configuration.Filter)
                ? ""
                : ConvertConfigurationFilterToV1();
        }

        private string ConvertConfigurationFilterToV1()
        {
            // Any conversion failure yields "", so GetConfigurationFilterV1 treats it as a
            // mismatch and reconverts the stored legacy string.
            try
            {
                return Filtering.ConvertFilter.ToFilterStringV1(Configuration.Filter, GetPropertyIdNameCollection());
            }
            catch
            {
                return "";
            }
        }

        private List<KeyValuePair<string, string>> GetPropertyIdNameCollection()
        {
            // Maps parameter names to their display aliases, ignoring case. ColumnsAliases must
            // not repeat a name that differs only in case, or ToDictionary throws.
            var aliases = BomManager.Options.ColumnsAliases.ToDictionary(ca => ca.Item1, ca => ca.Item2, StringComparer.OrdinalIgnoreCase);
            // System parameters are skipped. Each remaining parameter is keyed by its alias when
            // one exists, otherwise by its own name.
            var parameterDefinitions = BomManager.Schema.ParameterDefinitions.Where(pd=>!pd.IsSystem).Select(pd =>
            new KeyValuePair<string, IBomParameterDefinition>(aliases.TryGetValue(pd.Name, out var alias)
                ? alias
                : pd.Name, pd)).ToList();
            // The full set of display names is handed to SerializeNameToUniqueId when each pair's
            // id is derived.
            var uniqueIds = new HashSet<string>(parameterDefinitions.Select(pn => pn.Key), StringComparer.OrdinalIgnoreCase);

            // Produces pairs of derived id and real parameter name. Pairs whose id equals the real
            // name are dropped, so only names that differ remain. Example: a "Comment" parameter
            // aliased "Part Comment" stays unless its derived id is exactly "Comment".
            return parameterDefinitions.Select(pn =>
                new KeyValuePair<string, string>(uniqueIds.SerializeNameToUniqueId(pn.Key), pn.Value.Name))
                .Where(item => item.Key != item.Value).ToList();
        }

        private void ImportGeneralParameters()
        {
            // Saved "General" settings win unless ForceUpdateSettings is set, in which case they
            // are reloaded from the BOM document.
            if (OutputConfiguration.Parameters.Contains("General")
                && !OutputConfiguration.ForceUpdateSettings)
                return;
            // Only an active BOM manager supplies settings; for anything else the only change is
            // that vault data is switched on.
            if (BomManager.IsActiveBom())
            {
                Configuration.General.SupplierCurrency = BomManager.Options.Currency;
                Configuration.General.ViewType = ActiveBomManager.Options.ViewMode;
                Configuration.General.SupplierProdQty = BomManager.Options.ProductionQuantity;
                Configuration.General.SupplierAutoQty = BomManager.Options.AutoSupplierQuantity;
                Configuration.General.SolutionsPerItem = BomManager.AsActiveBom().Options.SolutionsPerItem;
                Configuration.General.SuppliersPerSolution = BomManager.AsActiveBom().Options.SuppliersPerSolution;
                Configuration.General.NotFitted = Options.IncludeNotFittedHelper.ToBool(BomManager.Options.IncludeNotFitted);
                Configuration.General.IncludePcbData = BomManager.Options.IncludePcbParameters;
                Configuration.General.Database = BomManager.Options.IncludeDbParameters;
                Configuration.General.DatabasePriority = BomManager.Options.IncludeDbParametersInVariations;
                Configuration.General.IncludeVaultData = BomManager.Options.IncludeVaultParameters;
                Configuration.General.IncludeCloudData = BomManager.Options.IncludeCloudParameters;
                Configuration.General.IncludeDocumentData = BomManager.Options.IncludeDocumentParameters;
                // Runs after the general options so that view, sort, group, columns and filters
                // also come from the document.
                ImportConfigurationFromBomDocument();
                // Under ForceUpdateSettings the manager's option is used. Otherwise alternatives
                // are turned on whenever any component has a parent.
                Configuration.General.IncludeAlternatives = OutputConfiguration.ForceUpdateSettings
                    ? BomManager.Options.IncludeAlternatives
                    : BomManager.Schema.Components.Any(c => c.Parent != null);
            }
            else
            {
                Configuration.General.IncludeVaultData = true;
            }
        }

        /// <summary>
        /// The reverse of ImportGeneralParameters and ImportConfigurationFromBomDocument, run on
        /// every GetBomManager call, so Configuration is the source of truth for export.
        /// </summary>
        private void ApplyConfiguration()
        {
            BomManager.Options.IncludeNotFitted = Options.IncludeNotFittedHelper.FromBool(Configuration.General.NotFitted);
            BomManager.Options.IncludeDbParameters = Configuration.General.Database;
            BomManager.Options.IncludeDbParametersInVariations = Configuration.General.DatabasePriority;
            BomManager.Options.IncludePcbParameters = Configuration.General.IncludePcbData;
            BomManager.Options.IncludeVaultParameters = Configuration.General.IncludeVaultData;
            BomManager.Options.IncludeCloudParameters = Configuration.General.IncludeCloudData;
            BomManager.Options.IncludeDocumentParameters = Configuration.General.IncludeDocumentData;
            BomManager.Options.IncludeAlternatives = Configuration.General.IncludeAlternatives;
            BomManager.Options.ProductionQuantity = Configuration.General.SupplierProdQty;
            BomManager.Options.AutoSupplierQuantity = Configuration.General.SupplierAutoQty;
            BomManager.Options.Currency = Configuration.General.SupplierCurrency;
            BomManager.Options.GroupOrder.AsCopyable().Assign(Configuration.GroupOrder);
            // AutoSort is derived before SortOrder is copied: an empty SortOrder means automatic
            // sorting.
            BomManager.Options.AutoSort = !Configuration.SortOrder.Any();
            BomManager.Options.SortOrder.AsCopyable().Assign(Configuration.SortOrder);
            BomManager.Options.VisibleOrder.AsCopyable().Assign(Configuration.VisibleOrder);
            BomManager.Options.Filter = Configuration.Filter;
            if (ActiveBomManager != null)
            {
                // Without stored visible columns, the current view's columns are seeded from
                // VisibleOrder and the full set is then copied back into Configuration.
                if (Configuration.VisibleColumns.HasValue)
                {
                    ActiveBomManager.Options.VisibleColumns.AsCopyable().Assign(Configuration.VisibleColumns.Value);
                }
                else
                {
                    ActiveBomManager.Options.VisibleColumns[Configuration.General.ViewType] = Configuration.VisibleOrder.ToColumns();
                    Configuration.VisibleColumns.Value.AsCopyable().Assign(ActiveBomManager.Options.VisibleColumns);
                }
                // Every view mode gets its filter from Configuration.Filters, not just the active
                // one.
                foreach (ActiveBomViewMode viewMode in Enum.GetValues(typeof(ActiveBomViewMode)))
                {
                    ActiveBomManager.Options.Filters[viewMode] = Configuration.Filters.Value[viewMode];
                }
                ActiveBomManager.Options.ViewMode = Configuration.General.ViewType;
                ActiveBomManager.Options.SolutionsPerItem = Configuration.General.SolutionsPerItem;
                ActiveBomManager.Options.SuppliersPerSolution = Configuration.General.SuppliersPerSolution;
            }
            else
            {
                // A plain manager has no view modes. Its grouping comes only from GroupOrder, with
                // automatic grouping turned off.
                BomManager.Options.AutoGroup = false;
                BomManager.Options.GroupParameters.AsCopyable().Assign(Configuration.GroupOrder.ToGroupParameters());
            }
        }

        private string GetTemplateFileName()
        {
            return BomOutputUtils.GetTemplateActualFileName(Configuration.General, Project);
        }

        private void ReportBOMIssuesInMessages(IBomManager manager)
        {
            // Without a workspace messages manager, issues are silently not reported.
            var msgManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (msgManager == null)
                return;
            // Disabled and informational issues are left out. The rest are grouped by level and
            // description and ordered by level, then text, so each distinct issue text gives one
            // message.
            foreach (var group in manager.GetIssues().All
                .Where(x => x.Level != IssueLevel.Disabled && x.Level != IssueLevel.Infirmation)
                .GroupBy(x => (level: x.Level, desc: x.Description))
                .OrderBy(x => x.Key.level)
                .ThenBy(x => x.Key.desc))
            {
                var msgClass = string.Empty;
                int iconIndex;
                // The class label and icon index are chosen per level; any other level skips the
                // group.
                switch (group.Key.level)
                {
                    case IssueLevel.Warning:
                        msgClass = "[Warning]";
                        iconIndex = 72;
                        break;
                    case IssueLevel.Error:
                        msgClass = "[Error]";
                        iconIndex = 73;
                        break;
                    case IssueLevel.FatalError:
                        msgClass = "[Fatal Error]";
                        iconIndex = 74;
                        break;
                    default:
                        continue;
                }
                var msgToken = group.Key.desc;
                var msgSource = "BOM";
                // Only the file name of the BOM document is shown, not its full path.
                var msgDoc = System.IO.Path.GetFileName(manager.DocumentFileName);

                // The details tree has one root sub-item holding the description, and under it one
                // cross-probe entry per designator.
                var details = msgManager.CreateMesssageItemDetails();
                var root = details.GetRootItem();
                root.AddSubItem(group.Key.desc, 4, string.Empty, string.Empty);
                var item = root.GetItem(0);
                // Designators are gathered from the flattened components of every issue in the
                // group, with blanks removed, duplicates dropped and natural ordering applied, so
                // R2 sorts before R10. The query is lazy and is evaluated again by the Join below.
                var outOfDateBomItems = group
                    .SelectMany(x => x.Component.AsFlatten())
                    .Select(x => x.Parameters.StrValue["Designator"])
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct()
                    .OrderBy(x => x, NaturalStringComparer.Default);
                var optionsParameters = new ParameterList
                {
                    ["Filename"] = manager.DocumentFileName
                };
                foreach (var component in outOfDateBomItems)
                {
                    // The same parameter list is reused. Designators is overwritten each time and
                    // serialized straight away, so each sub-item probes a single designator.
                    optionsParameters["Designators"] = component;
                    item.AddSubItem(component, 20,
                        "ActiveBOM:CrossProbeWithDesignators",
                        optionsParameters.AsString(false, false, '"'));
                }
                // The message itself probes all designators at once, for example "C1,R2,R10".
                optionsParameters["Designators"] = string.Join(",", outOfDateBomItems);
                msgManager.AddMessage2(msgClass, msgToken, msgSource, msgDoc,
                    "ActiveBOM:CrossProbeWithDesignators", optionsParameters.AsString(false, false, '"'), iconIndex, false, string.Empty, string.Empty, details);
            }
        }
        private void ReportErrorInMessages(string source, Exception error)
        {
            var msgManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (msgManager == null)
                return;
            // Uses the same class label and icon index as the Error level in
            // ReportBOMIssuesInMessages.
            msgManager.AddMessage("[Error]", error.Message, source, null, null, null, 73, false, null, null);
        }

        protected virtual void SetExportParameters(IParameterList exportParams)
        {
            void AddParameters(IEnumerable<IParameter> parameters)
            {
                foreach (var p in parameters)
                {
                    // Parameters without a name are skipped.
                    if (!string.IsNullOrEmpty(p.DM_Name()))
                        exportParams.Add(p.DM_Name(), p.DM_Value());
                }
            }
            void AddProjectParameters()
            {
                var prjVariant = Project.DM_CurrentProjectVariant();
                if (prjVariant != null)
                    AddParameters(prjVariant.Parameters());
                AddParameters(Project.Parameters());
                AddParameters(Project.ManagedParameters());
            }
            void AddTotalsFields()
            {
                AddTotalsField("TotalQuantity", "TotalQuantity");
                AddTotalsField("TotalActualPrice", "ActualPriceTotal");
                AddTotalsField("TotalTargetPrice", "TargetPriceTotal");
                AddTotalsField("VersionControl_RevNumber", "VersionControl_RevNumber");
                AddTotalsField("VersionControl_ProjFolderRevNumber", "VersionControl_ProjFolderRevNumber");
            }
            void AddTotalsField(string fieldName, string paramName)
            {
                // A total is exported only if the schema has it, and the field name may differ
                // from the total's name: "ActualPriceTotal" is exported as "TotalActualPrice".
                if (BomManager.Schema.Totals.TryGet(paramName, out string value))
                    exportParams.Set(fieldName, value);
            }
            exportParams.Set("Currency", BomManager.Options.Currency);
            exportParams.Set("ProductionQuantity", BomManager.Options.ProductionQuantity);
            exportParams.Set("ProjectFileName", Project.DM_ProjectFileName());
            exportParams.Set("ProjectFullPath", Project.DM_ProjectFullPath());
            exportParams.Set("Title", ReportTitle);
            // One timestamp is captured so that the time, date and combined fields always agree.
            var reportDateTime = DateTime.Now;
            exportParams.Set("ReportTime", reportDateTime.ToShortTimeString());
            exportParams.Set("ReportDate", reportDateTime.ToShortDateString());
            exportParams.Set("ReportDateTime", reportDateTime.ToShortDateString() +
                " " + reportDateTime.ToShortTimeString());
            exportParams.Set("OutputName", OutputConfiguration.OutputName);
            exportParams.Set("OutputType", OutputConfiguration.OutputType);
            exportParams.Set("GeneratorName", OutputConfiguration.GeneratorName);
            exportParams.Set("GeneratorDescription", OutputConfiguration.GeneratorDescription);
            // "None" is used when there is no variant or its description is empty.
            exportParams.Set("VariantName", (ProjectVariant?.DM_Description()).OrIf(string.IsNullOrEmpty, "None"));
            AddTotalsFields();
            if (DataSource == BomDataSource.Document)
            {
                exportParams.Set("DataSourceFileName", DocumentFileName);
                // With no Document loaded, the method returns here. Document, project and release
                // parameters are then all left out, but the fixed fields and DataSourceFileName
                // set above remain.
                if (Document == null)
                    return;
                AddParameters(Document.Parameters());
                AddProjectParameters();
                // Flattened project parameters are added in document mode only for BOM documents.
                if (Document.DM_DocumentKind() == "BOM" && Project.DM_DocumentFlattened() != null)
                {
                    AddParameters(Project.DM_DocumentFlattened().Parameters());
                }
                exportParams.Set("DataSourceFullPath", Document.DM_FullPath());
            }
            else
            {
                AddProjectParameters();
                var doc = Project.DM_TopLevelLogicalDocument();
                if (doc != null)
                {
                    AddParameters(doc.Parameters());
                }
                var flatDoc = Project.DM_DocumentFlattened();
                if (flatDoc != null)
                {
                    AddParameters(flatDoc.Parameters());
                }
                exportParams.Set("DataSourceFileName", Project.DM_ProjectFileName());
                exportParams.Set("DataSourceFullPath", Project.DM_ProjectFullPath());
                // The PCB source fields are present only when a PCB document is set.
                if (PcbDocument != null)
                {
                    exportParams.Set("PCBDataSourceFileName", PcbDocument.DM_FileName());
                    exportParams.Set("PCBDataSourceFullPath", PcbDocument.DM_FullPath());
                }
            }
            // Release parameters are added only when the project's default configuration is a
            // vault configuration. The async task goes to WaitAndProcessMessages because this
            // method is synchronous.
            if (GetConfiguration() != null)
                Melnotro.BOM.Extensions.WaitAndProcessMessages(AddReleaseParametersAsync(exportParams));
        }

        private async Task AddReleaseParametersAsync(IParameterList exportParams)
        {
            // The item and revision may both be null; each value is still evaluated and set under
            // its key from the cEDM_SpecialStrings table.
            exportParams.Set("PCBConfigurationName", GetConfigurationName());
            var item = GetReleaseItem();
            // ConfigureAwait(true) resumes on the captured context before the exportParams writes
            // below.
            var rev = await GetReleaseRevisionAsync().ConfigureAwait(true);
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_ITEM_NAME],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_ITEM_NAME));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_ITEM_DESCRIPTION],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_ITEM_DESCRIPTION));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_ITEM_USAGE_DATE],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_ITEM_USAGE_DATE));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_ITEM_REVISION_IDENTIFIER],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_ITEM_REVISION_IDENTIFIER));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_ITEM_STATE],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_ITEM_STATE));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_REVISION_ABBREVIATION],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_REVISION_ABBREVIATION));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_REVISION_INT_ID],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_REVISION_INT_ID));
            exportParams.Set(Rt_EDMS.Consts.cEDM_SpecialStrings[TEDM_SpecialString.eSS_REVISION_NUMBER],
                DXP.Edms.EvaluateEDM_SpecialString(item, rev, TEDM_SpecialString.eSS_REVISION_NUMBER));
        }

        private IVaultConfiguration GetConfiguration() => Project.DM_GetDefaultConfiguration() as IVaultConfiguration;

        private string GetConfigurationName() => GetConfiguration()?.DM_Name() ?? "";

        private IULB_Item GetReleaseItem() => GetConfiguration()?.DM_ReleaseItem();

        private async Task<IULB_ItemRevision> GetReleaseRevisionAsync()
        {
            // The configuration's current revision is preferred. Only when it is missing is the
            // latest revision fetched from the vault by the release item's GUID.
            var configuration = GetConfiguration();
            var rev = configuration?.DM_CurrentRevision();

            if (rev != null)
                return rev;

            var item = configuration?.DM_ReleaseItem();
            // Returns null when there is no release item or no vault.
            if (item == null)
                return null;

            var vault = Project.DM_Vault();
            if (vault == null)
                return null;

            // A failed vault lookup is swallowed and gives null, so the release fields are still
            // evaluated, just without a revision.
            try
            {
                rev = await vault.GetLatestRevisionByItemGuidAsync(item.GetGUID(), false).ConfigureAwait(true);
            }
            catch
            {
                rev = null;
            }
            return rev;
        }

        #endregion

    }
}
