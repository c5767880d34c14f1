/*
 * Backs a bill-of-materials report window. It copies the output generator's configuration into
 * bindable properties, writes user edits back into that configuration, and rebuilds the column set
 * and row list from the BOM manager's schema. Loading runs through UpdateFromConfiguration behind
 * a guard flag, so setters fired during the load do not write half-loaded state back. Edits go
 * through OnConfigurationPropertyChangedEx, which calls ApplyToConfiguration and, when needed,
 * RebuildContent. The BOM manager is cached lazily and dropped after configuration writes. Column
 * visibility, widths, sort order and grouping flow back into the configuration through
 * dispatcher-deferred handlers, and export and preview both end in the generator's GenerateOutput.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Common;
using Melnotro.BOM.Common.UI;
using Melnotro.BOM.Common.UI.Dialogs;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Common.UI.ViewModels;
using Melnotro.BOM.Export;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Report.Utils;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.Classes;
using Microsoft.Win32;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using RT_Workspace;
using Application = System.Windows.Application;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// Serves as its own IVariantViewModelContext: the Variant getter and the AvailableVariants
    /// source pass this instance to every VariantViewModel they create.
    /// </summary>
    public class BomReportViewModel : NotifyPropertyChangedBase, Common.UI.BomParametersSelectorPanel.IBomParameterSourcesSelectionViewModel, IVariantViewModelContext
    {
        /// <summary>
        /// Used twice: as the server key for the window's settings manager and as the help topic
        /// key of the column-selection dialog.
        /// </summary>
        private const string ServerName = "BomReport";
        /// <summary>
        /// Written to CompareRevisionGuid instead of a real Guid when the chosen revision is the
        /// first entry of Revisions (see SetRevisionForConfiguration).
        /// </summary>
        private const string LatestRevision = "";
        private const string IsPropertiesOpenedSettingName = "IsPropertiesOpened";
        private const string IsPromoBannerClosedSettingName = "IsPromoBannerClosed";

        private readonly IBomOutputGenerator outputGenerator;
        private readonly SourcedCollection<BomReportRowViewModel> rows;
        /// <summary>
        /// Holds every template ever assigned through the Template setter, so GetAvailableTemplates
        /// can keep showing files that TemplateList.AllAvailable does not list. Being a set,
        /// assigning the same template again adds no second entry.
        /// </summary>
        private readonly HashSet<TemplateInfo> customTemplatesHistory;

        /// <summary>
        /// Filled on first access through BomManager. ApplyToConfiguration, UpdateRows and
        /// RebuildContent set it to null, so the next access calls GetBomManager again and sees the
        /// current configuration.
        /// </summary>
        private IBomManager managerCached;
        private ExporterViewModel exporter;
        private TemplateInfo template;
        private string currency;
        private int productionQuantity;
        /// <summary>
        /// Stays true while UpdateFromConfiguration assigns properties one by one.
        /// OnConfigurationPropertyChangedEx returns early while it is set, so a load does not write
        /// a half-updated state back or rebuild once per property.
        /// </summary>
        private bool isUpdatingFromConfigurationNow;
        private bool showNotFitted;
        private bool includeDbParametersInVariants;
        private bool includeAlternatives;
        private int solutionsPerItem;
        private int suppliersPerSolution;
        private bool addToProject;
        private bool openExported;
        private bool reportBOMViolationsInMessages;
        private bool includePcbParameters;
        private bool includeDatabaseParameters;
        private bool includeDocumentParameters;
        private bool includeCloudParameters;
        private bool includeVaultParameters;
        private SupplyChainUpdateMode supplyChainUpdateMode;
        private string searchString;
        private bool bomDocExistsInProject;
        private RevisionViewModel revision;
        /// <summary>
        /// Set only in the constructor, around the initial CurrentRevision assignment. The revision
        /// setter skips its rebuild while it is set, because the constructor runs
        /// UpdateFromConfiguration and RebuildContent itself right afterwards.
        /// </summary>
        private readonly bool isUpdatingFromConstructor;
        /// <summary>
        /// True from the moment OnVisibleColumnsChanged queues its dispatcher callback until that
        /// callback finishes. Calls made in between are dropped, so a burst of column edits ends in
        /// one configuration write.
        /// </summary>
        private bool columnsVisibilityApplyScheduled;
        private bool isPropertiesOpened;
        private readonly ISettingsManager settingsManager;
        /// <summary>
        /// Cleared by InitColumns while it resets and restores the sort order, so those
        /// programmatic changes do not make the SortOrder setter drop the selected BOM set. User
        /// sort changes still reset it.
        /// </summary>
        private bool isResettingBomSetAllowedOnSortOrderChange = true;

        private IBomOutputConfiguration Configuration => outputGenerator.Configuration;
        private IBomManager BomManager => managerCached ?? (managerCached = outputGenerator.GetBomManager());
        private IProject Project => outputGenerator.Project;
        /// <summary>
        /// Null when the manager is not an Active BOM manager. AvailableBomSets reads it with ?.
        /// and therefore gets no sets in that case.
        /// </summary>
        private IActiveBomManager ActiveBomManager => BomManager as IActiveBomManager;
        /// <summary>
        /// Names of properties whose change, once the view is loaded, makes This_PropertyChanged
        /// check whether the configuration still matches the selected BOM set.
        /// </summary>
        private static string[] BomSetRelatedProperties { get; } = {"ViewMode", "FilterCriteria", "VisibleColumns"};

        /// <summary>
        /// The order of steps matters. Sourced collections and values get factory delegates that
        /// read BomManager and Project whenever they are updated. Commands and the
        /// self-subscription come next, then the compare revision, then one full load and rebuild.
        /// The settings manager is created last, after RebuildContent.
        /// </summary>
        public BomReportViewModel(IBomOutputGenerator outputGenerator)
        {
            this.outputGenerator = outputGenerator;
            customTemplatesHistory = new HashSet<TemplateInfo>();
            // Each row gets its position in the schema's component list as its index. The list is
            // rebuilt from scratch whenever rows.Update runs.
            rows = new SourcedCollection<BomReportRowViewModel>(() => BomManager.Schema.Components
                .Select((c, i) => new BomReportRowViewModel(i, c)));
            // After each row regeneration, Rows_Changed refreshes the row total and the not-fitted
            // availability.
            rows.CollectionChanged += Rows_Changed;
            Columns = new BomReportColumnsModel();
            Columns.ColumnChanged += Columns_ItemChanged;
            GroupingColumns = new BomReportColumnsModel();
            GroupingColumns.Items.CollectionChanged += GroupingColumns_Changed;
            VisibleColumns = new ObservableItemsCollection<BomReportColumn>();
            VisibleColumns.ItemChanged += VisibleColumns_ItemChanged;
            AvailableVariants = new SourcedCollection<VariantViewModel>(() => VariantViewModel.ForProject(Project, this));
            AvailableCurrencies = new SourcedCollection<string>(() => BomManager.AvailableCurrencies);
            AvailableBomSets = new SourcedCollection<BomSetViewModel>(() => BomSetViewModel.ForSetOfSets(ActiveBomManager?.Options.BomSets.Items));
            // The delegate reads the current Exporter each time it runs. For that reason the
            // Exporter setter calls AvailableExporters.Update after a change.
            AvailableExporters = new SourcedCollection<ExporterViewModel>(() => ExporterViewModel.GetAllAvailable(new[] { Exporter }));
            // Null when there is no enterprise vault, because ?. carries the missing vault through
            // to the result.
            ConnectionName = EDP.Utils.GetDXPServerManager().GetEnterpriseVault()?.GetHRID();
            // Must come before UpdateFromConfiguration, which picks the configured template out of
            // AvailableTemplates.
            RefreshAvailableTemplates();

            Title = new SourcedValue<string>(ComposeTitle);
            TotalRows = new SourcedValue<int>(() => BomManager.Schema.Totals.Get("TotalRows", 0));
            BomCompareInternalErrorMessage = new SourcedValue<string>(() => outputGenerator.InternalErrorMessage);
            // Custom grouping is allowed in BomDoc view mode or for a non-Active BOM, and never in
            // the compare view. This_PropertyChanged refreshes it whenever ViewMode is raised.
            CanCustomGroup = new SourcedValue<bool>(() => (ViewMode == ActiveBomViewMode.BomDoc || !IsActiveBom) && !IsBomCompareView);
            ShowNotFittedEnabled = new SourcedValue<bool>(() => !Variant.IsNoVariation);
            IncludeAlternativesEnabled = new SourcedValue<bool>(() => IsActiveBom);
            IncludeDbParametersInVariantsEnabled = new SourcedValue<FeatureAvailability>(GetIncludeDbParametersInVariantsAvailability);
            SelectTemplateDialogAvailable = new SourcedValue<bool>(() => true);
            // The three flags are computed once here. A project whose default PCB type is
            // "MultiBoardAssembly" gets the consolidated view and the PCB and document parameter
            // options disabled for the lifetime of this view model.
            var genericOutputProject = outputGenerator.Project.DM_GetDefaultPcbType() != "MultiBoardAssembly";
            IsConsolidatedViewEnabled = genericOutputProject;
            IsIncludeDocumentParametersEnabled = genericOutputProject;
            IsIncludePcbParametersEnabled = genericOutputProject;

            PreviewCommand = new DelegateCommand(PreviewReport);
            SelectColumnsCommand = new DelegateCommand(OpenSelectColumnsDialog);
            ExportCommand = new DelegateCommand(ExportReport);
            ChangePcbDocumentCommand = new DelegateCommand(ChangePcbDocument, CanChangePcbDocument);
            SelectTemplateFileCommand = new DelegateCommand(SelectTemplateFile);
            // The command's enabled state and caption both come from GetRestoreFromBomDocState.
            RestoreFromBomDocCommand = new TitledCommand(RestoreFromBomDoc, GetRestoreFromBomDocState, false);
            LearnMoreCommand = new SimpleCommand(LearnMore);
            DisablePromoBannerCommand = new SimpleCommand(DisablePromoBanner);

            // Subscribed before the initial load. IsLoaded is still false then, so
            // This_PropertyChanged cannot reset the BOM set during construction.
            PropertyChanged += This_PropertyChanged;

            // Revisions is assigned only here. In views other than the compare view it stays null.
            if (IsBomCompareView)
            {
                try
                {
                    isUpdatingFromConstructor = true;
                    Revisions = new SourcedCollection<RevisionViewModel>(() => RevisionViewModel.ForProject(Project));
                    var revisionGuidFromConfig = Configuration.CompareRevisionGuid;
                    // With no revision Guid in the configuration, the first listed revision is
                    // chosen. With a Guid that matches no revision, the result is null and
                    // CurrentRevision keeps its default.
                    var initialRevision = string.IsNullOrEmpty(revisionGuidFromConfig)
                        ? Revisions.FirstOrDefault()
                        : Revisions.FirstOrDefault(f => f.Guid == revisionGuidFromConfig);
                    if (initialRevision != null)
                    {
                        CurrentRevision = initialRevision;
                    }
                }
                finally
                {
                    isUpdatingFromConstructor = false;
                }
            }
            UpdateFromConfiguration();
            RebuildContent();

            settingsManager = SettingsService.SettingsFactory.GetSettingsManager("BomReportWindow", ServerName);
            // Written to the field rather than the property, so loading the value does not trigger
            // SaveIsPropertiesOpenedSetting.
            isPropertiesOpened = (bool) settingsManager.GetOrCreateSetting(IsPropertiesOpenedSettingName, true).SettingValue;
            // If Project is null, the ?. chain yields null and the flag becomes false. The flag
            // feeds PromoBannerVisible.
            BomDocExistsInProject = Project?.GetLogicalDocuments("BOM").FirstOrDefault() != null;
        }

        /// <summary>
        /// Builds a new default view each time rather than editing the old one, which is why the
        /// property change is raised. Entries are grouped by Location only when both VaultRevision
        /// and VaultLatest templates are present.
        /// </summary>
        private void RefreshAvailableTemplates()
        {
            AvailableTemplates = CollectionViewSource.GetDefaultView(GetAvailableTemplates());
            if (AvailableTemplates.Cast<TemplateInfo>().Any(t => t.Location == TemplateLocation.VaultRevision)
                && AvailableTemplates.Cast<TemplateInfo>().Any(t => t.Location == TemplateLocation.VaultLatest))
            {
                AvailableTemplates.GroupDescriptions.Add(new PropertyGroupDescription(nameof(TemplateInfo.Location)));
            }
            OnPropertyChanged(nameof(AvailableTemplates));
        }

        /// <summary>
        /// IsLoaded gates the PCB document prompt in IncludePcbParameters, CanChangePcbDocument and
        /// the BOM set reset in This_PropertyChanged.
        /// </summary>
        public void NotifyViewLoaded() => IsLoaded = true;
        public void NotifyViewUnloaded() => IsLoaded = false;

        public bool IsBomCompareView => outputGenerator.OutputType == BomOutputType.BomCompare;
        public bool IsLoaded { get; private set; }
        public bool IsActiveBom => BomManager.IsActiveBom();
        public SourcedCollection<RevisionViewModel> Revisions { get; }

        /// <summary>
        /// Setting a different revision stores it in the configuration right away. Outside the
        /// constructor it also writes all properties and rebuilds the content.
        /// </summary>
        public RevisionViewModel CurrentRevision
        {
            get => revision;
            set
            {
                if (Equals(value, revision))
                    return;
                revision = value;
                SetRevisionForConfiguration(revision.Guid);
                if (!isUpdatingFromConstructor)
                {
                    OnConfigurationPropertyChangedRebuildContent();
                }
            }
        }

        public SourcedCollection<VariantViewModel> AvailableVariants { get; }
        public SourcedCollection<string> AvailableCurrencies { get; }
        public SourcedCollection<BomSetViewModel> AvailableBomSets { get; }
        public SourcedCollection<ExporterViewModel> AvailableExporters { get; }
        public ICollectionView AvailableTemplates { get; private set; }
        public string ConnectionName { get; private set; }
        public bool IsVariantChanged { get; private set; }

        /// <summary>
        /// The getter builds a new VariantViewModel from the project's current variant on every
        /// read, so the Equals check in the setter is the only thing that compares old and new.
        /// </summary>
        public VariantViewModel Variant
        {
            get
            {
                IVariantViewModelContext context = this;
                return new VariantViewModel(Project.DM_CurrentProjectVariant(), context);
            }
            set
            {
                if (Variant.Equals(value))
                    return;

                // Nothing in this class sets the flag back to false.
                IsVariantChanged = true;
                var projectVariant = value.GetProjectVariant(Project);
                Project.DM_SetCurrentProjectVariantSilent(projectVariant);
                BomManager.Update(true, false);
                // With fullUpdate false, RebuildContent fetches supplier data only when
                // BomHasItemsToUpdate finds an updatable catalog item that is not yet updated.
                RebuildContent(updateSupplierData: true, fullUpdate: false);
                Title.Update();
                ShowNotFittedEnabled.Update();
                IncludeDbParametersInVariantsEnabled.Update();
                AvailableVariants.Update(true);
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// There is no equality check. Every assignment re-filters both the grouping and the column
        /// models and raises the change.
        /// </summary>
        public string SearchString
        {
            get => searchString;
            set
            {
                searchString = value;
                GroupingColumns.SetFilter(searchString);
                Columns.SetFilter(searchString);
                OnPropertyChanged();
            }
        }

        public string Currency
        {
            get => currency;
            // Like the other SetAndRun setters below, its callback decides whether the change is
            // only written to the configuration or also triggers a rebuild.
            set => SetAndRun(ref currency, value, OnConfigurationPropertyChangedRebuildContent);
        }

        /// <summary>
        /// Whether a template applies depends on the exporter, so a successful change also raises
        /// Template.
        /// </summary>
        public ExporterViewModel Exporter
        {
            get => exporter;
            set
            {
                if (SetAndRun(ref exporter, value, OnConfigurationPropertyChanged))
                {
                    AvailableExporters.Update(true);
                    OnPropertyChanged(nameof(Template));
                }
            }
        }

        public TemplateInfo Template
        {
            // ?? binds tighter than ?:, so this reads as (Exporter?.SupportsTemplate ?? false) ?
            // template : NoTemplate. A null exporter, or one without template support, reports
            // NoTemplate while the stored template field stays as it was.
            get => Exporter?.SupportsTemplate ?? false ? template : TemplateInfo.NoTemplate;
            set
            {
                if (Equals(value, template))
                    return;
                // Recorded before RefreshAvailableTemplates, so a file picked from disk shows up
                // in the rebuilt list.
                customTemplatesHistory.Add(value);
                template = value;
                OnConfigurationPropertyChanged();
                RefreshAvailableTemplates();
                OnPropertyChanged();
                OnPropertyChanged(nameof(RelativePathToTemplate));
            }
        }

        private BomSetViewModel bomSet = BomSetViewModel.NotSpecified;

        /// <summary>
        /// For a specified set: first the current properties are written, which stores its name as
        /// BomSetName. Then its filters are checked, with only the first issue shown. Then the set
        /// is applied to the configuration, and OnConfigurationChanged reads everything back and
        /// rebuilds.
        /// </summary>
        public BomSetViewModel BomSet
        {
            get => bomSet;
            set
            {
                if (Equals(value, bomSet))
                    return;
                bomSet = value;
                OnConfigurationPropertyChanged();
                if (bomSet.IsSpecified)
                {
                    switch (FilterCompatibility.EnsureFiltersAreValid(bomSet.BomSet, out var issues))
                    {
                        case FilterCompatibility.FilterState.Ok:
                            break;
                        default:
                            MessageBox.ShowWarning("Filter settings have been ignored.\n" + issues[0], "Invalid filter");
                            break;
                    }
                    // Runs after ApplyToConfiguration, so the set's values overwrite the ones just
                    // written.
                    bomSet.BomSet.ApplyTo(Configuration);
                    OnConfigurationChanged();
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A non-Active BOM always reports BomDoc and ignores assignments. Switching modes restores
        /// the column order and filter saved for the target mode in the per-view dictionaries.
        /// </summary>
        public ActiveBomViewMode ViewMode
        {
            get => IsActiveBom ? Configuration.General.ViewType : ActiveBomViewMode.BomDoc;
            set
            {
                if (!IsActiveBom || value == Configuration.General.ViewType)
                    return;
                Configuration.General.ViewType = value;
                // VisibleColumns and Filters in the configuration are keyed by view mode. The
                // mode's saved layout becomes the active VisibleOrder and Filter.
                Configuration.VisibleOrder.Set(Configuration.VisibleColumns.Value[value].ToVisibleOrder());
                Configuration.Filter = Configuration.Filters.Value[value];
                RebuildContent();
                OnPropertyChanged();
                OnPropertyChanged(nameof(FilterCriteria));
            }
        }

        /// <summary>
        /// Turning the option on also makes the "Fitted" column visible if the schema has one.
        /// Turning it off leaves the column as it is.
        /// </summary>
        public bool ShowNotFitted
        {
            get => showNotFitted;
            set
            {
                if (SetAndRun(ref showNotFitted, value, OnConfigurationPropertyChangedRebuildContent) && value)
                {
                    var fitCol = Columns.BomColumns.FirstOrDefault(col => col.Is("Fitted"));
                    if (fitCol != null)
                    {
                        fitCol.Visible = true;
                    }
                }
            }
        }

        public bool IncludeDbParametersInVariants
        {
            get => includeDbParametersInVariants;
            set => SetAndRun(ref includeDbParametersInVariants, value, OnConfigurationPropertyChangedRebuildContent);
        }

        public bool IncludeAlternatives
        {
            get => includeAlternatives;
            set => SetAndRun(ref includeAlternatives, value, OnConfigurationPropertyChangedRebuildContent);
        }

        public int ProductionQuantity
        {
            get => productionQuantity;
            set => SetAndRun(ref productionQuantity, value, OnConfigurationPropertyChangedRebuildContent);
        }

        public int SolutionsPerItem
        {
            get => solutionsPerItem;
            set => SetAndRun(ref solutionsPerItem, value, OnConfigurationPropertyChangedRebuildContent);
        }

        public int SuppliersPerSolution
        {
            get => suppliersPerSolution;
            set => SetAndRun(ref suppliersPerSolution, value, OnConfigurationPropertyChangedRebuildContent);
        }

        public bool AddToProject
        {
            get => addToProject;
            set => SetAndRun(ref addToProject, value, OnConfigurationPropertyChanged);
        }

        public bool OpenExported
        {
            get => openExported;
            set => SetAndRun(ref openExported, value, OnConfigurationPropertyChanged);
        }

        public bool ReportBOMViolationsInMessages
        {
            get => reportBOMViolationsInMessages;
            set => SetAndRun(ref reportBOMViolationsInMessages, value, OnConfigurationPropertyChanged);
        }

        public bool ReportBOMViolationsInMessagesVisibility => BomManager.IssuesAvailable();
        /// <summary>
        /// Hidden only for comparison-report output. A null generator compares as not equal and so
        /// shows the options.
        /// </summary>
        public bool ExporterOptionsVisibility => outputGenerator?.OutputType != BomOutputType.ComparisonReport;

        public SupplyChainUpdateMode SupplyChainUpdateMode
        {
            get => supplyChainUpdateMode;
            // Supplier data is fetched only when IncludeVaultParameters is on; otherwise a change
            // just writes the configuration and rebuilds. UpdateFromConfiguration resets the mode
            // to Cached on every load, and ApplyToConfiguration does not store it.
            set => SetAndRun(ref supplyChainUpdateMode, value, () => OnConfigurationPropertyChangedEx(true, IncludeVaultParameters));
        }

        public bool IncludePcbParameters
        {
            get => includePcbParameters;
            // The prompt appears only after the view has loaded, when the option is switched on
            // and the project has two or more PCB documents. Cancelling the dialog returns before
            // the configuration write, the rebuild and the title refresh.
            set => SetAndRun(ref includePcbParameters, value, () =>
            {   
                if (value && IsLoaded)
                {   
                    var pcbDocs = Project.GetLogicalDocuments("PCB").ToList();
                    if (pcbDocs.Count > 1)
                    {
                        // Pre-selects the document whose file name matches the configured one,
                        // ignoring case. With no match the dialog gets null.
                        var pcbDoc = pcbDocs.FirstOrDefault(doc => doc.DM_FileName().Equals(Configuration.PcbDocumentFileName, StringComparison.OrdinalIgnoreCase));
                        if (SelectPcbDocumentDialog.Show(outputGenerator.Project, pcbDoc, out pcbDoc) != true)
                        {   
                            return;
                        }
                        // A null selection stores null as the PCB document file name.
                        Configuration.PcbDocumentFileName = pcbDoc?.DM_FileName();
                    }
                }
                OnConfigurationPropertyChangedRebuildContent();
                Title.Update();
            });
        }
        public bool IncludeDatabaseParameters
        {
            get => includeDatabaseParameters;
            set
            {
                // Database parameters are one of the conditions in
                // GetIncludeDbParametersInVariantsAvailability, so its state is refreshed after a
                // change.
                if (SetAndRun(ref includeDatabaseParameters, value, OnConfigurationPropertyChangedRebuildContent))
                {
                    IncludeDbParametersInVariantsEnabled.Update();
                }
            }
        }
        public bool IncludeDocumentParameters
        {
            get => includeDocumentParameters;
            set => SetAndRun(ref includeDocumentParameters, value, OnConfigurationPropertyChangedRebuildContent);
        }
        public bool IncludeCloudParametersAvailable => BomManager.IsActiveBom();
        public bool IncludeCloudParameters
        {
            get => includeCloudParameters;
            // Passing value as updateSupplierData means switching on forces a full supplier-data
            // fetch before the rebuild. Switching off only rebuilds.
            set => SetAndRun(ref includeCloudParameters, value, () => OnConfigurationPropertyChangedEx(true, value));
        }
        public bool IncludeVaultParametersAvailable => true;
        public bool IsIncludePcbParametersEnabled { get; }
        public bool IsIncludeDocumentParametersEnabled { get; }

        public bool IncludeVaultParameters
        {
            get => includeVaultParameters;
            set => SetAndRun(ref includeVaultParameters, value, () => OnConfigurationPropertyChangedEx(true, value));
        }

        /// <summary>
        /// Converts the template path between absolute and relative-to-the-project-folder forms.
        /// Switching on is refused for templates without relative-path support. Either direction is
        /// a no-op when the path is already in the requested form, because newTemplate then stays
        /// null.
        /// </summary>
        public bool RelativePathToTemplate
        {
            get => Template.FileNameIsRelative;
            set
            {
                if (value && !Template.SupportsRelativePath)
                    return;
                var oldFileName = Template.FileName;

                var projectFullPath = Path.GetDirectoryName(Project.DM_ProjectFullPath());

                TemplateInfo newTemplate = null;
                if (value)
                {
                    if (!TemplateInfo.IsPathRelative(oldFileName))
                        newTemplate = TemplateInfo.LocalFile(FileUtils.GetRelativePath(oldFileName, projectFullPath), false);
                }
                else
                {
                    if (TemplateInfo.IsPathRelative(oldFileName))
                        newTemplate = TemplateInfo.LocalFile(FileUtils.GetAbsolutePath(projectFullPath, oldFileName), false);
                }
                if (newTemplate == null)
                    return;
                newTemplate.FileNameIsRelative = value;
                var oldTemplate = Template;
                // The Template setter adds the converted template to the history. The old form is
                // then removed, so the list does not show both forms of the same file.
                Template = newTemplate;
                if (!Template.Equals(oldTemplate))
                {
                    customTemplatesHistory.Remove(oldTemplate);
                    RefreshAvailableTemplates();
                }
                OnConfigurationPropertyChanged();
            }
        }

        public bool BomDocExistsInProject
        {
            get => bomDocExistsInProject;
            set => this.Set(ref bomDocExistsInProject, value);
        }

        /// <summary>
        /// Shown only when the project has no BOM document and the banner has not been dismissed.
        /// The setter stores the inverse as the "closed" setting and saves it at once.
        /// </summary>
        public bool PromoBannerVisible
        {
            get => !BomDocExistsInProject && !(bool) settingsManager.GetOrCreateSetting(IsPromoBannerClosedSettingName, false).SettingValue;
            set
            {
                settingsManager.GetOrCreateSetting(IsPromoBannerClosedSettingName, false).SettingValue = !value;
                settingsManager.SaveSettings();
                OnPropertyChanged();
            }
        }

        public SourcedValue<string> Title { get; }
        public SourcedValue<int> TotalRows { get; }
        public SourcedValue<string> BomCompareInternalErrorMessage { get; }
        public ReadOnlyObservableCollection<BomReportRowViewModel> Rows => rows.AsReadonly;
        public BomReportColumnsModel Columns { get; }
        public ObservableItemsCollection<BomReportColumn> VisibleColumns { get; }
        public BomReportColumnsModel GroupingColumns { get; }
        public SourcedValue<bool> CanCustomGroup { get; }
        public SourcedValue<bool> ShowNotFittedEnabled { get; }
        public SourcedValue<bool> IncludeAlternativesEnabled { get; }
        public SourcedValue<FeatureAvailability> IncludeDbParametersInVariantsEnabled { get; }
        public SourcedValue<bool> SelectTemplateDialogAvailable { get; }

        public ICommand SelectColumnsCommand { get; }
        public ICommand PreviewCommand { get; }
        public ICommand ExportCommand { get; }
        public ICommand ChangePcbDocumentCommand { get; }
        public ICommand SelectTemplateFileCommand { get; }
        public TitledCommand RestoreFromBomDocCommand { get; }
        public ICommand LearnMoreCommand { get; }
        public ICommand DisablePromoBannerCommand { get; }

        /// <summary>
        /// The filter string in the configuration is what is kept; criteria are converted from and
        /// to it on each access. For an Active BOM the filter is also saved under the current view
        /// mode, so a later ViewMode switch restores it. UpdateRows regenerates the rows without
        /// rebuilding the columns.
        /// </summary>
        public CriteriaOperator FilterCriteria
        {
            get => Configuration.Filter.FromStringToCriteria();
            set
            {
                var filter = value.FromCriteriaToString();
                if (Configuration.Filter == filter)
                    return;
                Configuration.Filter = filter;
                if (IsActiveBom)
                    Configuration.Filters.Value[ViewMode] = filter;
                UpdateRows();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter returns a fresh list copy. Sequence comparison of the tuples makes
        /// re-assigning an equal order a no-op.
        /// </summary>
        public IReadOnlyList<Tuple<string, ListSortDirection>> SortOrder
        {
            get => Configuration.SortOrder.ToList();
            set
            {
                if (Configuration.SortOrder.SequenceEqual(value))
                    return;

                Configuration.SortOrder.Set(value.ToList());
                // A user sort change means the view no longer matches the selected BOM set, so the
                // set is dropped. InitColumns clears the flag to keep its own sort resets from
                // doing this.
                if (isResettingBomSetAllowedOnSortOrderChange)
                {
                    BomSet = BomSetViewModel.NotSpecified;
                }
                UpdateRows();
                OnPropertyChanged();
            }
        }

        public bool IsPropertiesOpened
        {
            get => isPropertiesOpened;
            // The last argument names the property to raise. The callback saves the new value to
            // the window settings.
            set => SetAndRun(ref isPropertiesOpened, value, () => SaveIsPropertiesOpenedSetting(value), IsPropertiesOpenedSettingName);
        }

        public bool IsConsolidatedViewEnabled { get; }

        

        private void SaveIsPropertiesOpenedSetting(bool value)
        {
            settingsManager.GetOrCreateSetting(IsPropertiesOpenedSettingName, true).SettingValue = value;
            settingsManager.SaveSettings();
        }

        private void OnConfigurationPropertyChangedRebuildContent()
        {
            OnConfigurationPropertyChangedEx(needsRebuildContent: true);
        }

        private void OnConfigurationPropertyChanged()
        {
            OnConfigurationPropertyChangedEx(needsRebuildContent: false);
        }

        /// <summary>
        /// A supplier-data update forces a rebuild, whatever needsRebuildContent says. For example,
        /// (needsRebuildContent: false, updateSupplierData: true) writes the configuration and then
        /// rebuilds with a supplier fetch.
        /// </summary>
        private void OnConfigurationPropertyChangedEx(bool needsRebuildContent = true, bool updateSupplierData = false)
        {
            if (isUpdatingFromConfigurationNow) 
                return;
            ApplyToConfiguration();
            if (updateSupplierData)
                needsRebuildContent = true;
            if (needsRebuildContent)
                RebuildContent(updateSupplierData: updateSupplierData);
        }

        /// <summary>
        /// Used after the configuration was replaced from outside (BOM set, restore from BOM
        /// document). UpdateFromConfiguration's ViewMode assignment returns early because it equals
        /// the configured value, so ViewMode, FilterCriteria and SortOrder are raised here
        /// explicitly.
        /// </summary>
        private void OnConfigurationChanged()
        {
            UpdateFromConfiguration();
            OnPropertyChanged(nameof(FilterCriteria));
            OnPropertyChanged(nameof(ViewMode));
            OnPropertyChanged(nameof(SortOrder));
            RebuildContent();
        }

        private void RebuildContent()
        {
            RebuildContent(updateSupplierData: false);
        }

        /// <summary>
        /// Drops the cached manager so the row factory reads a schema built from the current
        /// configuration.
        /// </summary>
        private void UpdateRows()
        {
            managerCached = null;
            rows.Update();
        }

       [SuppressMessage("ReSharper", "AsyncVoidMethod")]
        private async void RebuildContent(bool updateSupplierData, bool fullUpdate = true)
        {
            managerCached = null;
            using (LongOperation.BeginEnd())
            {
                if (updateSupplierData)
                {
                    if (fullUpdate || BomHasItemsToUpdate)
                    {
                        // The finally block puts the status bar back to normal even when the fetch
                        // throws.
                        DXP.Utils.StatusBarSetState(DXP.STATUSBAR_STATE.SIPanelManual, "Loading data from server...");
                        try
                        {
                            await BomManager.UpdateSupplierDataAsync(fullUpdate).ConfigureAwait(true);
                            // The schema is refreshed after the fetch so the columns and rows
                            // built below include the supplier data.
                            BomManager.UpdateSchema(true);
                        }  
                        finally
                        {
                            DXP.Utils.StatusBarSetState(DXP.STATUSBAR_STATE.SIPanelNormal, "");
                        }
                    }
                }
                // Columns are rebuilt before rows, so the rows regenerate against the current
                // column and sort layout.
                InitColumns();
                rows.Update();
                BomCompareInternalErrorMessage.Update();
            }
        }
        
        /// <summary>
        /// Choosing the first listed revision stores the LatestRevision constant rather than its
        /// Guid. Any other choice stores its own Guid.
        /// </summary>
        private void SetRevisionForConfiguration(string revisionGuid)
        {
            var firstRevision = Revisions.FirstOrDefault();
            if (firstRevision != null && firstRevision.Guid == revisionGuid)
            {
                Configuration.CompareRevisionGuid = LatestRevision;
                return;
            }

            Configuration.CompareRevisionGuid = revisionGuid;
        }

        /// <summary>
        /// True when at least one component has a catalog item that can be updated and has not been
        /// updated yet.
        /// </summary>
        private bool BomHasItemsToUpdate => BomManager.Schema.Components.Any(c => c.CatalogItem.CanUpdate && !c.CatalogItem.IsUpdated);

        /// <summary>
        /// The source collections are refreshed first, because the template and BOM set are then
        /// looked up in them. Each property setter runs, but the guard flag stops them from writing
        /// back or rebuilding.
        /// </summary>
        private void UpdateFromConfiguration()
        {
            isUpdatingFromConfigurationNow = true;
            try
            {   
                AvailableCurrencies.Update(true);
                AvailableBomSets.Update(true);
                AvailableVariants.Update(true);

                BomOutputUtils.UpdateTemplateRevision(Configuration.General);
                // The configured template is used only if its actual file exists on disk;
                // otherwise NoTemplate is selected.
                Template = File.Exists(Configuration.General.GetTemplateActualFileName(Project))
                    ? TemplateList.GetSelectedTemplate(Configuration.General, AvailableTemplates.Cast<TemplateInfo>())
                    : TemplateInfo.NoTemplate;
                ViewMode = Configuration.General.ViewType;
                Exporter = ExporterViewModel.ForMode(Configuration.General.BatchMode);
                Currency = Configuration.General.SupplierCurrency;
                
                IncludeAlternatives = Configuration.General.IncludeAlternatives;
                ShowNotFitted = Configuration.General.NotFitted;
                IncludeAlternatives = Configuration.General.IncludeAlternatives;
                AddToProject = Configuration.General.AddToProject;
                OpenExported = Configuration.General.OpenExported;
                ReportBOMViolationsInMessages = Configuration.General.ReportBOMViolationsInMessages;

                IncludeDbParametersInVariants = Configuration.General.DatabasePriority;
                ProductionQuantity = Configuration.General.SupplierProdQty;
                SolutionsPerItem = Configuration.General.SolutionsPerItem;
                SuppliersPerSolution = Configuration.General.SuppliersPerSolution;
                IncludePcbParameters = Configuration.General.IncludePcbData;
                IncludeDatabaseParameters = Configuration.General.Database;
                IncludeDocumentParameters = Configuration.General.IncludeDocumentData;
                IncludeCloudParameters = Configuration.General.IncludeCloudData;
                IncludeVaultParameters = Configuration.General.IncludeVaultData;

                SupplyChainUpdateMode = SupplyChainUpdateMode.Cached;

                // Assigned to the field, bypassing the setter, so loading does not re-apply the
                // set over the configuration. A name with no matching set gives NotSpecified.
                bomSet = AvailableBomSets.FirstOrDefault(vm => vm?.BomSet?.Name == Configuration.General.BomSetName) ?? BomSetViewModel.NotSpecified;
                OnPropertyChanged(nameof(BomSet));
            }
            finally
            {
                isUpdatingFromConfigurationNow = false;
            }
        }

        /// <summary>
        /// Writes every mirrored property into the general settings, then drops the cached manager
        /// so the next BomManager access is built from them.
        /// </summary>
        private void ApplyToConfiguration()
        {
            Configuration.General.ViewType = ViewMode;
            Configuration.General.BatchMode = Exporter.ReportMode;
            Configuration.General.TemplateFilename = Template.FileName;
            Configuration.General.TemplateVaultGuid = Template.VaultGuid;
            Configuration.General.TemplateRevisionGuid = Template.RevisionGuid;
            Configuration.General.TemplateItemGuid = Template.ItemGuid;
            Configuration.General.SupplierCurrency = Currency;
            Configuration.General.NotFitted = ShowNotFitted;
            Configuration.General.IncludeAlternatives = IncludeAlternatives;
            Configuration.General.AddToProject = AddToProject;
            Configuration.General.OpenExported = OpenExported;
            Configuration.General.ReportBOMViolationsInMessages = ReportBOMViolationsInMessages;
            Configuration.General.DatabasePriority = IncludeDbParametersInVariants;
            Configuration.General.SupplierProdQty = ProductionQuantity;
            Configuration.General.SolutionsPerItem = SolutionsPerItem;
            Configuration.General.SuppliersPerSolution = SuppliersPerSolution;
            Configuration.General.IncludePcbData = IncludePcbParameters;
            Configuration.General.Database = IncludeDatabaseParameters;
            Configuration.General.IncludeDocumentData = IncludeDocumentParameters;
            Configuration.General.IncludeVaultData = IncludeVaultParameters;
            Configuration.General.IncludeCloudData = IncludeCloudParameters;
            // No specified set, or no set object at all, stores a null name.
            Configuration.General.BomSetName = bomSet?.BomSet?.Name;
            managerCached = null;
        }

        /// <summary>
        /// Returns -1 for an empty column list. Columns receive this method as a delegate, so they
        /// can ask for the current maximum at any later time.
        /// </summary>
        private int GetMaxVisibleIndex()
        {
            if (!Columns.Items.Any())
                return -1;
            return Columns.Items.Max(c => ((BomReportColumn) c).VisibleIndex);
        }

        /// <summary>
        /// Returns null for system parameters and for parameters whose source is switched off in
        /// IsSourceIncluded, so InitColumns can filter them out.
        /// </summary>
        private BomReportColumn CreateColumnIfNecessary(IBomParameterDefinition parameter)
        {
            if (parameter.IsSystem)
                return null;
            var source = BomSourceConverter.ConvertToColumnSource(parameter.Source);
            if (!IsSourceIncluded(source))
                return null;
            return new BomReportColumn(parameter.Name, source, GetMaxVisibleIndex, BomManager);
        }

        /// <summary>
        /// Rebuilds the column model from the schema and the saved layout. Then it resets and
        /// restores the sort so that only visible columns stay sorted, syncs VisibleColumns, and
        /// rebuilds the grouping columns from GroupOrder.
        /// </summary>
        private void InitColumns()
        {
            void updateSortOrder(List<Tuple<string, ListSortDirection>> newSortOrder)
            {
                isResettingBomSetAllowedOnSortOrderChange = false;
                try
                {
                    SortOrder = newSortOrder;
                }
                finally
                {
                    isResettingBomSetAllowedOnSortOrderChange = true;
                }
            }
            // Keys ignore case, so schema parameter names are expected to be unique ignoring case;
            // ToDictionary throws on a repeat.
            var columnsInfo = BomManager.Schema.ParameterDefinitions
                .Select(CreateColumnIfNecessary)
                .Where(c => c != null)
                .ToDictionary(c => c.ParameterName, StringComparer.OrdinalIgnoreCase);
            var i = 0;
            // Saved names missing from the schema get System placeholder columns. For example,
            // VisibleOrder [(A,100),(B,80)] makes A visible at index 0 with width 100 and B
            // visible at index 1 with width 80.
            foreach (var columnInfo in Configuration.VisibleOrder)
            {
                var name = columnInfo.Item1;
                if (!columnsInfo.TryGetValue(name, out var column))
                {
                    column = new BomReportColumn(name, BomColumnSource.System, GetMaxVisibleIndex, BomManager);
                    columnsInfo.Add(name, column);
                }
                column.Width = columnInfo.Item2;
                column.Visible = true;
                column.VisibleIndex = i++;
            }

            i = 0;
            // Sort indices are counted only over columns that exist. For example, SortOrder
            // [(X,asc),(Y,desc)] where X is missing gives Y SortIndex 0.
            foreach (var sortInfo in Configuration.SortOrder)
            {
                if (columnsInfo.TryGetValue(sortInfo.Item1, out var column))
                {
                    column.SortDirection = sortInfo.Item2;
                    column.SortIndex = i;
                    i++;
                }
            }
            Columns.UpdateItems(columnsInfo.Values.OrderBy(col => col.Name));

            // The sort is cleared without dropping the BOM set, and VisibleColumns is synced. At
            // DataBind priority the saved sort is then restored, minus columns that are not
            // visible. For example, a saved order [(A,asc),(Z,desc)] with only A visible comes
            // back as [(A,asc)].
            var savedSortOrder = SortOrder.ToList();
            updateSortOrder(new List<Tuple<string, ListSortDirection>>());

            SetVisibleColumnsFromConfiguration(columnsInfo);

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, (Action)(() =>
            {
                var validSortOrder = savedSortOrder.Where(c => VisibleColumns.Any(visibleCol => c.Item1 == visibleCol.ParameterName)).ToList();
                updateSortOrder(validSortOrder);
            }));
            // Grouping follows the saved GroupOrder. Unknown names get System placeholder columns.
            var cols = GetSubset(columnsInfo, Configuration.GroupOrder.Select(entry => entry.Item1));
            GroupingColumns.UpdateItems(cols);
        }

        /// <summary>
        /// Lazily yields one column per name, in the order of names, with a System placeholder for
        /// any name not in source.
        /// </summary>
        private IEnumerable<BomReportColumn> GetSubset(IDictionary<string, BomReportColumn> source, IEnumerable<string> names)
        {
            foreach (var name in names)
            {
                yield return source.TryGetValue(name, out var c) ? c : new BomReportColumn(name, BomColumnSource.System, GetMaxVisibleIndex, BomManager);
            }
        }

        /// <summary>
        /// The dialog lists columns in their current visible order. On confirmation, each visible
        /// column's index becomes its position among the visible entries; hidden columns keep their
        /// old index. For example, visible A, hidden B, visible C gives A 0 and C 1. Entries whose
        /// Origin is not a BomReportColumn are dropped from the model.
        /// </summary>
        private void OpenSelectColumnsDialog()
        {
            var columns = Columns.Items.Cast<BomReportColumn>();
            var viewModel = new SelectColumnsViewModel(columns.OrderBy(col => col.VisibleIndex)
                .Select(col => new ColumnDisplayViewModel()
                {
                    DisplayName = col.DisplayName,
                    IsVisible = col.Visible,
                    Origin = col,
                }));
            var dialogResult = SelectColumns.ShowDialog(viewModel, helpWindow: new HelpWindowDecorator(ServerName), valueCount: true);
            if (dialogResult == false)
                return;
            var columnsRaw = viewModel.ColumnsSource.ToList();
            var visibleCount = columnsRaw.Where(c => c.IsVisible).ToList();
            List<BomReportColumn> newColumns = new List<BomReportColumn>();

            foreach (ColumnDisplayViewModel column in columnsRaw)
            {
                if (column.Origin is BomReportColumn bomReportColumn)
                {
                    bomReportColumn.Visible = column.IsVisible;
                    if (bomReportColumn.Visible)
                        bomReportColumn.VisibleIndex = visibleCount.IndexOf(column);

                    newColumns.Add(bomReportColumn);
                }
            }

            Columns.UpdateItems(newColumns);
        }

        /// <summary>
        /// The save dialog opens in the project output folder, with the project name as the default
        /// file name, or "Bill of Materials" when that name is blank. Every output file may be
        /// added to the project, but only the first one is opened.
        /// </summary>
        private void ExportReport()
        {
            var outputFolder = MakeOutputFolder();
            var projectName = Path.GetFileNameWithoutExtension(Project.DM_ProjectFileName());
            var filterExtension = Exporter.Exporter.FileMask();
            var displayName = Exporter.Exporter.DisplayName();

            var dialog = new SaveFileDialog()
            {
                Filter = $"{displayName}|{filterExtension}",
                DefaultExt = outputGenerator.GetOutputFileExtension(),
                InitialDirectory = outputFolder,
                RestoreDirectory = false,
                FileName = projectName.OrIf(string.IsNullOrWhiteSpace, "Bill of Materials"),
                AddExtension = true
            };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            string[] outputFiles;
            // Stops when the export failed or produced no files.
            if (!ExportToFile(dialog.FileName, out outputFiles) || outputFiles.NullOrNothing())
            {
                return;
            }

            if (AddToProject)
            {
                foreach (var file in outputFiles)
                {
                    Project.DM_AddGeneratedDocument(file);
                }
            }

            if (OpenExported)
            {
                outputFiles[0].SafeStartProcess();
            }
        }

        /// <summary>
        /// Free documents have no project output path, so an empty string is returned and the
        /// dialog picks its own folder. Otherwise a time stamp may be appended and the folder is
        /// created; CreateDirectory does nothing if it already exists.
        /// </summary>
        private string MakeOutputFolder()
        {
            if (string.Equals(Project.DM_ObjectKindString(), "Free Documents", StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }

            var outputFolder = Project.DM_GetOutputPath();
            if (Project.DM_GetTimeStampedOutputFolder())
                outputFolder += " " + GetDateAndTimeStamp();

            Directory.CreateDirectory(outputFolder);
            return outputFolder;
        }

        /// <summary>
        /// Formats the current time with the current culture and replaces every character in the
        /// pattern with '-', so the result can be used in a folder name.
        /// </summary>
        private string GetDateAndTimeStamp()
        {
            return Regex.Replace(DateTime.Now.ToString(), @"[/\\?*<>|:]", "-");
        }

        /// <summary>
        /// Generates into a temporary file. The finally block runs even on the early return and
        /// marks the temp file and each existing output file for deletion after reboot. Only the
        /// first output is opened.
        /// </summary>
        private void PreviewReport()
        {
            var tempFileName = FileUtils.GetTempFileName(outputGenerator.GetOutputFileExtension());
            // Starts as an empty array, so the finally block and the Length check have an array to
            // work with even when ExportToFile throws before assigning it.
            var outputFiles = new string[0];
            try
            {
                if (!ExportToFile(tempFileName, out outputFiles) || outputFiles.NullOrNothing())
                    return;
            }
            finally
            {
                if (File.Exists(tempFileName))
                {
                    FileUtils.MarkDeleteAfterReboot(tempFileName);
                }
                if (outputFiles != null)
                {
                    foreach (var file in outputFiles)
                    {
                        if (File.Exists(file))
                        {
                            FileUtils.MarkDeleteAfterReboot(file);
                        }
                    }
                }
            }

            if (outputFiles.Length != 0)
            {
                outputFiles[0].SafeStartProcess();
            }
        }

        private void ChangePcbDocument()
        {
            var pcbDocs = Project.GetLogicalDocuments("PCB");
            // Pre-selects the configured PCB document, matched by file name ignoring case.
            var pcbDoc = pcbDocs.FirstOrDefault(doc => doc.DM_FileName().Equals(Configuration.PcbDocumentFileName, StringComparison.OrdinalIgnoreCase));
            if (SelectPcbDocumentDialog.Show(Project, pcbDoc, out pcbDoc) != true)
            {
                return;
            }
            Configuration.PcbDocumentFileName = pcbDoc?.DM_FileName();
            OnConfigurationPropertyChangedRebuildContent();
            Title.Update();
        }

        /// <summary>
        /// Skip(1).Any() is true only when the project has at least two PCB documents.
        /// </summary>
        private bool CanChangePcbDocument()
        {
            return IsLoaded && IncludePcbParameters && Project.GetLogicalDocuments("PCB").Skip(1).Any();
        }

        /// <summary>
        /// Only BomExportException is caught and shown; any other exception reaches the caller. The
        /// LongOperation scope is left before the error box appears.
        /// </summary>
        private bool ExportToFile(string fileName, out string[] outputFiles)
        {
            try
            {
                using (LongOperation.BeginEnd())
                {
                    outputFiles = outputGenerator.GenerateOutput(fileName: fileName);
                    return true;
                }
            }
            catch (BomExportException ex)
            {
                MessageBox.ShowError(ex.Message, "Error");
                outputFiles = new string[0];
                return false;
            }
        }

        private void SelectTemplateFile()
        {
            // Reads the stored template field, not the Template property, so the dialog starts
            // from the last chosen file even when the exporter hides templates. A relative name is
            // resolved against the project folder.
            var filePath = TemplateInfo.IsPathRelative(template.FileName)
                ? FileUtils.GetAbsolutePath(Path.GetDirectoryName(Project.DM_ProjectFullPath()), template.FileName)
                : template.FileName;

            // Needed only to avoid the standard dialog reaction
            // to relative FileName. Not applicable to local & remote files actually.
            var projectFullPath = Template.IsSystem || Template.IsFromVault
                ? Project.DM_ProjectFullPath()
                : filePath;

            var dialog = new OpenFileDialog()
            {
                Title = "Choose Template File for Report",
                Filter = "Microsoft Excel Worksheets (*.xls;*.xlsx;*.xlt;*.xltx)|*.XLS;*.XLSX;*.XLT;*.XLTX|All Files (*.*)|*.*",
                FileName = filePath,
                InitialDirectory = FileUtils.TryGetDirectoryName(projectFullPath, out var dir) ? dir : "",
                CheckFileExists = true,
            };
            if (dialog.ShowDialog() != true)
                return;
            // A picked file always becomes an absolute local-file template. RelativePathToTemplate
            // can convert it afterwards.
            Template = TemplateInfo.LocalFile(dialog.FileName, false);
        }

        /// <summary>
        /// Enabled only for an Active BOM, with the BOM document's file name in the caption.
        /// </summary>
        private CommandState GetRestoreFromBomDocState() => IsActiveBom
            ? new CommandState(true, $"Restore from {Path.GetFileName(outputGenerator.DocumentPath)}")
            : new CommandState(false, "");

        /// <summary>
        /// After importing the BOM document's settings, a selected BOM set is applied again on top.
        /// OnConfigurationChanged then reads everything back and rebuilds.
        /// </summary>
        private void RestoreFromBomDoc()
        {
            outputGenerator.ImportConfigurationFromBomDocument();
            if (bomSet.IsSpecified)
            {
                BomSet.BomSet.ApplyTo(Configuration);
            }
            OnConfigurationChanged();
        }

        private void LearnMore()
        {
            ProcessHelper.SafeStartProcess("https://vendor.example/designer/features/active-bom");
        }

        private void DisablePromoBanner()
        {
            PromoBannerVisible = false;
        }

        private string ComposeTitle() => outputGenerator.ReportTitle;

        /// <summary>
        /// The checks run in order and the first failure gives the reason. For example, a project
        /// with database files and no variant reports "No variant selected" even if database
        /// parameters are also off.
        /// </summary>
        private FeatureAvailability GetIncludeDbParametersInVariantsAvailability()
        {
            if (!outputGenerator.Project.GetLogicalDocuments("DATABASELIB", "DATABASELINK").Any())
                return new FeatureAvailability(false, "Project contains neither Database Library nor Database Links files");
            if (Variant.IsNoVariation)
                return new FeatureAvailability(false, "No variant selected");
            if (!IncludeDatabaseParameters)
                return new FeatureAvailability(false, "Database Parameters disabled ('Columns' tab)");

            return new FeatureAvailability(true);
        }

        /// <summary>
        /// Sorted by location, then display name. NoTemplate is put first when it is missing.
        /// Custom templates from the history are appended unless they are already listed; Except
        /// also removes repeats.
        /// </summary>
        private IEnumerable<TemplateInfo> GetAvailableTemplates()
        {
            var available = TemplateList.AllAvailable()
                .OrderBy(t => t.Location)
                .ThenBy(t => t.DisplayName)
                .ToList();
            // An empty one.
            if (!available.Contains(TemplateInfo.NoTemplate))
                available.Insert(0, TemplateInfo.NoTemplate);
            available.AddRange(customTemplatesHistory.Except(available));
            return available;
        }

        /// <summary>
        /// Only PCB, database, document and cloud sources depend on their toggles. Vault
        /// supply-chain columns are included whatever IncludeVaultParameters says. An unknown
        /// source value throws.
        /// </summary>
        private bool IsSourceIncluded(BomColumnSource columnSource)
        {
            switch (columnSource)
            {
                case BomColumnSource.Pcb:
                    return IncludePcbParameters;
                case BomColumnSource.Database:
                    return IncludeDatabaseParameters;
                case BomColumnSource.Document:
                    return IncludeDocumentParameters;
                case BomColumnSource.CloudSupplierChain:
                    return IncludeCloudParameters;
                case BomColumnSource.System:
                case BomColumnSource.Legacy:
                case BomColumnSource.VaultSupplierChain:
                case BomColumnSource.Supplier:
                case BomColumnSource.Live:
                    return true;
                default:
                    throw new ArgumentOutOfRangeException(nameof(columnSource), columnSource, null);
            }
        }

        /// <summary>
        /// Only Visible changes are handled. The query is lazy, so it is evaluated inside the
        /// deferred callback and sees the columns as they are then. columnsAppeared: true makes the
        /// callback rerun InitColumns when the order changed.
        /// </summary>
        public void Columns_ItemChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(BomReportColumn.Visible))
            {   
                var visible = Columns.Items.Cast<BomReportColumn>().Where(col => col.Visible && col.VisibleIndex >= 0);
                OnVisibleColumnsChanged(columnsAppeared: true, visible);
            }
        }

        /// <summary>
        /// Width, visibility and position changes are synced without rebuilding the columns.
        /// Raising VisibleColumns on every change lets This_PropertyChanged drop a BOM set that no
        /// longer matches.
        /// </summary>
        private void VisibleColumns_ItemChanged(object sender, ItemPropertyChangedEventArgs<BomReportColumn> e)
        {
            if (e.PropertyName is nameof(BomReportColumn.Width) or nameof(BomReportColumn.Visible) or nameof(BomReportColumn.VisibleIndex))
                OnVisibleColumnsChanged(columnsAppeared: false, VisibleColumns);
            OnPropertyChanged(nameof(VisibleColumns));
        }

        /// <summary>
        /// While a callback is pending, later calls are ignored, including their columnsAppeared
        /// and source, so the first caller's arguments win. The callback compares the visible
        /// (name, width) list with VisibleOrder and, when they differ, stores it both as the active
        /// order and under the current view mode.
        /// </summary>
        private void OnVisibleColumnsChanged(bool columnsAppeared, IEnumerable<BomReportColumn> visibleColumnsSource)
        {
            if (columnsVisibilityApplyScheduled)
            {
                return;
            }
            
            columnsVisibilityApplyScheduled = true;
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                var bomColumnInfos = visibleColumnsSource
                    .OrderBy(col => col.VisibleIndex)
                    .Select(col => Tuple.Create(col.ParameterName, (int)col.Width))
                    .ToList();

                var outdatedColumnInfo = !bomColumnInfos.SequenceEqual(Configuration.VisibleOrder);
                if (outdatedColumnInfo)
                {
                    Configuration.VisibleOrder.Set(bomColumnInfos);
                    Configuration.VisibleColumns.Value[ViewMode] = bomColumnInfos.Select(tuple => new GridColumnInfo(tuple.Item1, tuple.Item2)).ToList();

                    if (columnsAppeared)
                    {
                        InitColumns();
                    }
                }
                    
                columnsVisibilityApplyScheduled = false;
            }));
        }

        /// <summary>
        /// Updates VisibleColumns by diffing on ParameterName, not by replacing it, so unchanged
        /// column objects stay bound. Each column's VisibleIndex is then set to its position in the
        /// configured VisibleOrder.
        /// </summary>
        private void SetVisibleColumnsFromConfiguration(Dictionary<string, BomReportColumn> columnsInfo)
        {
            var visibleColumnsFromConfig = GetSubset(columnsInfo, Configuration.VisibleOrder.Select(entry => entry.Item1)).ToList();

            // Remove invisible columns
            var toRemove = VisibleColumns.Where(c => !visibleColumnsFromConfig.Any(configCol => string.Equals(c.ParameterName, configCol.ParameterName))).ToList();

            // Add missing visible columns
            var toAdd = visibleColumnsFromConfig.Where(configCol => !VisibleColumns.Any(c => string.Equals(c.ParameterName, configCol.ParameterName))).ToList();

            foreach (var itemToRemove in toRemove)
            {
                VisibleColumns.Remove(itemToRemove);
            }

            foreach (var itemToAdd in toAdd)
            {
                VisibleColumns.Add(itemToAdd);  
            }

            var configColumnIndices = Configuration.VisibleOrder.Select(vo => vo.Item1).ToList();
            foreach (var column in (IEnumerable<BomReportColumn>)VisibleColumns)
            {
                // For example, VisibleOrder [B, A] gives B index 0 and A index 1, whatever the
                // order of VisibleColumns.
                column.VisibleIndex = configColumnIndices.IndexOf(column.ParameterName);
            }
        }

        /// <summary>
        /// Each grouped column is stored as a (name, true) pair. The equality check ends the loop:
        /// the deferred rebuild repopulates GroupingColumns through InitColumns and fires this
        /// handler again, but the order then matches and it returns.
        /// </summary>
        private void GroupingColumns_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            var arr = GroupingColumns.Items.Select(column => Tuple.Create(column.Name, true)).ToList();
            if (Configuration.GroupOrder.SequenceEqual(arr))
                return;
            Configuration.GroupOrder.Set(arr);
            // Deferred so the rebuild, which repopulates GroupingColumns, does not run inside the
            // current change notification of that same collection.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => RebuildContent()));


        }

        private void Rows_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            ShowNotFittedEnabled.Update();
            TotalRows.Update();
        }

        /// <summary>
        /// After the view has loaded, a change to the view mode, filter or visible columns that
        /// makes the configuration differ from the selected BOM set resets the selection to
        /// NotSpecified.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (BomSet.IsSpecified
                && IsLoaded
                && BomSetRelatedProperties.Contains(e.PropertyName)
                && BomSet.BomSet.IsChangedAgainst(Configuration))
            {
                BomSet = BomSetViewModel.NotSpecified;
            }

            if (e.PropertyName == nameof(ViewMode))
            {
                CanCustomGroup.Update();
            }
        }
    }
}
