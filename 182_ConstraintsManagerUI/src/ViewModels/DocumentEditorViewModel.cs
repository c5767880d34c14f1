using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.Common.Documents.Extensions;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Plugins;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Shared.Undo;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Messages;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.AllRules;
using ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Electrical;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair;
using ConstraintsManager.UI.ViewModels.Physical;
using ConstraintsManager.UI.ViewModels.Rules.Electrical;
using DevExpress.Mvvm.Native;
using ConstraintsManager.Contracts.DataModels.Rules.Physical;
using ConstraintsManager.UI.ViewModels.Rules.Physical;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using DXP;
using Melnotro.Edp.Classes.StringParameters;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace ConstraintsManager.UI.ViewModels
{
    /// <summary>
    /// Top-level editor view model: Items are the tab view models passed to the constructor, in
    /// that order, and CurrentItem is the shown tab; switching tabs goes through
    /// OnCurrentItemChanging and OnCurrentItemChanged below.
    /// </summary>
    public sealed class DocumentEditorViewModel : BaseItemsViewModel<IChildViewModel>, IMainViewModel
    {
        private readonly IViewModelBaseServices baseServices;
        private readonly IAnalyticsHelper analyticsHelper;
        private readonly IConstraintDocument document;

        /// <summary>
        /// The tab that was current before the latest change, captured in OnCurrentItemChanging so
        /// OnCurrentItemChanged can put it back if the new current item is null.
        /// </summary>
        private IChildViewModel prevCurrentItem;
        /// <summary>
        /// True only while the deferred restore in OnCurrentItemChanged reassigns CurrentItem; it
        /// makes the nested OnCurrentItemChanged skip its per-tab synchronisation, which the
        /// restore replaces by a direct UpdateProperties call.
        /// </summary>
        private bool preventCurrentItemsUpdate;
        private string searchString;
        /// <summary>
        /// Set as the last step of a LoadData that gets that far; it gates highlight requests, the
        /// lazy loading of tabs on a tab switch, and makes further LoadData calls return early.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Becomes true once a unit designator is chosen explicitly; from then on a unit change
        /// without a designator (a plain toggle) is ignored by ChangeUnitSystem.
        /// </summary>
        private bool isManualChanged = false;
        private StackInfo selectedStack = null;
        /// <summary>
        /// Pending cell (row, column) to select once the target tab's view reports it has loaded;
        /// (-1, -1) means nothing is pending. The highlight methods set it only when the target
        /// tab, or sub-tab, was not already current.
        /// </summary>
        private (int, int) highlightRowColumn = (-1, -1);

        private bool isOutdated;
        private bool isSupportFiltering;
        private bool isFilteringActive;
        private string filteringSummary;
        private ICommand refreshDocumentCommand;
        private ICommand openFilterManagerCommand;

        /// <summary>
        /// The order of the steps matters: Items and CurrentItem are set before isLoaded is true,
        /// so OnCurrentItemChanged does not load the first tab here; LoadData loads it later.
        /// </summary>
        public DocumentEditorViewModel(
            IConstraintDocument document,
            ICommandProxyManagerService commandProxy,
            IEnumerable<IChildViewModel> childViewModels,
            IViewModelBaseServices baseServices,
            IAnalyticsHelper analyticsHelper,
            IDocumentSerializer serializer)
            : base(baseServices.Messenger, baseServices.UndoManager)
        {
            this.document = document;
            this.baseServices = baseServices;
            this.analyticsHelper = analyticsHelper;
            // Read-only mode is read once from the feature provider and fixed for the object's
            // lifetime; the all-rules remove command checks it.
            IsReadOnly = baseServices.FeatureSupportInfoProvider.IsReadOnlyMode();
            CommandProxy = commandProxy;

            Items.AddRange(childViewModels);
            // The first tab given to the constructor becomes the shown tab; with an empty sequence
            // CurrentItem stays null.
            CurrentItem = Items.FirstOrDefault();
            // The unit command takes an integer index, mapped to a unit designator by the settings
            // in ChangeMeasurementUnits; its state dictionary comes from the settings too.
            CommandProxy.RegisterCommand(nameof(ChangeMeasurementUnits),
                new RelayCommand<int>(ChangeMeasurementUnits, ChangeMeasurementUnitsCommandState),
                GetChangeMeasurementUnitsState());
            // These five registrations stay active until the messenger drops them; UnloadData
            // unregisters only the messages that SubscribeMessenger added, not these.
            baseServices.Messenger.Register<GoToClearancesMessage>(this, GoToClearances);
            baseServices.Messenger.Register<HighlightRuleMessage>(this, OnHighlightRule);
            baseServices.Messenger.Register<LoadedViewMessage>(this, OnLoadedView);
            baseServices.Messenger.Register<ActivateDomainViewMessage>(this, OnActivateDomainViewMessage);
            baseServices.Messenger.Register<UndoExecutedMessage>(this, OnUndoExecuted);
            // Both view option toggles flip a setting and broadcast ViewOptionsChangedMessage;
            // their state dictionaries hold delegates, so visibility and checked state are read
            // when the host asks, not now.
            CommandProxy.RegisterCommand("ShowDefaultValues", new SimpleCommand(ChangeShowDefaultValues), GetShowDefaultValuesState());
            CommandProxy.RegisterCommand("ShowOnlyObjectsCustomValues", new SimpleCommand(ChangeShowOnlyObjectsCustomValuesCommand), GetShowOnlyObjectsCustomValuesCommandState());
            RegisterTabCommands();
            // The document-level commands get a callback that refreshes every tab, so they can
            // redraw all views after changing the document.
            new DocumentCommands(document, baseServices, serializer, () => Items.ForEach(viewModel => viewModel.Refresh())).Register(CommandProxy);

            // The stack list exists only when the host supports changing the layer stack source;
            // it starts with the default entry whose path is null, and IsStacksVisible is derived
            // from the list being non-null.
            if (baseServices.FeatureSupportInfoProvider.SupportsChangingLayerStackSource())
            {
                Stacks = new ObservableCollectionEx<StackInfo>
                {
                    new StackInfo(Resources.DefaultStackName, null)
                };
            }
            else
            {
                Stacks = null;
            }
        }

        /// <summary>
        /// Used when a view reports loading with no highlight pending: the clearance or physical
        /// tab, whichever is current, re-syncs its selection; other tabs are left alone.
        /// </summary>
        private void RefreshOnLoaded()
        {
            if (CurrentItem != null)
            {
                if (CurrentItem is ClearancesViewModel clearancesViewModel)
                {
                    clearancesViewModel.RefreshSelection();
                }
                if (CurrentItem is PhysicalViewModel physicalViewModel)
                {
                    physicalViewModel.RefreshSelection();
                }
            }
        }

        /// <summary>
        /// A pending cell is applied only when the reported view type matches the current tab. If
        /// the matching Try method returns false, the method returns without clearing, so the
        /// pending cell waits for the next load message; after a successful selection, or for a
        /// view type not listed, the pending cell is cleared.
        /// </summary>
        private void OnLoadedView(LoadedViewMessage message)
        {
            // Either coordinate at -1 means no highlight is pending, so the load only triggers the
            // ordinary selection refresh.
            if (highlightRowColumn.Item1 == -1 || highlightRowColumn.Item2 == -1)
            {
                RefreshOnLoaded();
                return;
            }

            switch (message.ViewType)
            {
                case Enums.LoadedViewType.ClearanceMatrix:
                    if (!TryHighlightClearanceMatrixCellOnLoadedView()) { return; }
                    break;
                case Enums.LoadedViewType.Physical:
                    if (!TryHighlightPhysicalCellOnLoadedView()) { return; }
                    break;
                case Enums.LoadedViewType.Electrical:
                    if (!TryHighlightElectricalCellOnLoadedView()) { return; }
                    break;
                case Enums.LoadedViewType.All:
                    if (!TryHighlightAllRulesCellOnLoadedView()) { return; }
                    break;
            }

            highlightRowColumn = (-1, -1);
        }

        /// <summary>
        /// Returns false when the clearance tab is not the current tab, which keeps the pending
        /// cell for a later load message.
        /// </summary>
        private bool TryHighlightClearanceMatrixCellOnLoadedView()
        {
            if (CurrentItem is not ClearancesViewModel clearancesViewModel)
            {
                return false;
            }
            clearancesViewModel.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            return true;
        }

        private bool TryHighlightPhysicalCellOnLoadedView()
        {
            if (CurrentItem is not PhysicalViewModel physicalViewModel)
            {
                return false;
            }
            physicalViewModel.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            return true;
        }

        /// <summary>
        /// The stored coordinates already include the row offset and column 1 computed by
        /// TryHighlightAll, and they are applied to the all-rules tab's current rule group.
        /// </summary>
        private bool TryHighlightAllRulesCellOnLoadedView()
        {
            if (CurrentItem is not AllRulesViewModel allRulesViewModel)
            {
                return false;
            }
            allRulesViewModel.CurrentItem.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            return true;
        }

        /// <summary>
        /// Selects in whichever electrical sub-tab is current. It returns true even when that
        /// sub-tab is none of the three, so the pending cell is cleared without being applied.
        /// </summary>
        private bool TryHighlightElectricalCellOnLoadedView()
        {
            if (CurrentItem is not ElectricalViewModel electricalViewModel)
            {
                return false;
            }
            if (electricalViewModel.CurrentItem is ElectricalNetsViewModel netsViewModel)
            {
                netsViewModel.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            }
            if (electricalViewModel.CurrentItem is ElectricalDiffPairsViewModel diffPairsViewModel)
            {
                diffPairsViewModel.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            }
            if (electricalViewModel.CurrentItem is ElectricalPinPairsViewModel pinPairsViewModel)
            {
                pinPairsViewModel.SelectCell(highlightRowColumn.Item1, highlightRowColumn.Item2);
            }
            return true;
        }

        /// <summary>
        /// The rule to highlight is read from the document, not from the message. It is reset after
        /// handling, so each request is acted on once; before LoadData has finished the message is
        /// ignored and the document's rule stays set.
        /// </summary>
        private void OnHighlightRule(HighlightRuleMessage message)
        {
            if (!isLoaded)
            {
                return;
            }
            HighlightRule(document.HighLightRule);
            document.ResetHighLightRule();
        }

        #region IMainViewModel

        /// <summary>
        /// Every data access in this class goes through this repository, which belongs to the
        /// shared base services.
        /// </summary>
        public IRepository Repository => baseServices.Repository;
        public ObservableCollectionEx<StackInfo> Stacks { get; }
        public bool IsStacksVisible => (Stacks != null);

        /// <summary>
        /// Assigning the same value sends no notification; the setter only stores the value and
        /// notifies, and loading a stack is done separately by LoadStack.
        /// </summary>
        public StackInfo SelectedStack
        {
            get => selectedStack;
            set
            {
                if (value == selectedStack)
                {
                    return;
                }
                selectedStack = value;
                OnPropertyChanged(nameof(SelectedStack));
            }
        }

        public ICommandProxyManagerService CommandProxy { get; }

        /// <summary>
        /// The search text is pushed to the current tab only when it actually changes;
        /// OnCurrentItemChanged copies it into a newly shown tab, so all tabs get the same search.
        /// </summary>
        public string SearchString
        {
            get => searchString;
            set
            {
                if (Set(ref searchString, value))
                {
                    CurrentItem.SearchString = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this notifies on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsOutdated
        {
            get => isOutdated;
            set
            {
                isOutdated = value;
                OnPropertyChanged(nameof(IsOutdated));
            }
        }

        /// <summary>
        /// Mirrors whether the current tab implements IFilterableViewModel; only
        /// OnCurrentItemChanged sets it.
        /// </summary>
        public bool IsSupportFiltering
        {
            get => isSupportFiltering;
            private set => Set(ref isSupportFiltering, value);
        }

        /// <summary>
        /// Updated from the current tab when it becomes current, and from
        /// ActiveFilteringChangedMessage while it is shown.
        /// </summary>
        public bool IsFilteringActive
        {
            get => isFilteringActive;
            set => Set(ref isFilteringActive, value);
        }
        public string FilteringSummary
        {
            get => filteringSummary;
            set => Set(ref filteringSummary, value);
        }

        /// <summary>
        /// The user refresh is not forced, so it asks before discarding modifications, and it may
        /// show the directive import.
        /// </summary>
        public ICommand RefreshDocumentCommand => refreshDocumentCommand ??= new SimpleCommand(() => RefreshDocument(false, true));

        /// <summary>
        /// The command is created lazily and asks the current tab, through CanOpenFilterManager,
        /// whether it can run.
        /// </summary>
        public ICommand OpenFilterManagerCommand => openFilterManagerCommand ??= new SimpleCommand(OpenFilterManager, CanOpenFilterManager);

        public bool IsReadOnly { get; }

        /// <summary>
        /// Recomputed on each read from the host product's "WorkspaceLicensing" UI feature flag,
        /// which selects one of two resource texts.
        /// </summary>
        public string ReadOnly_Description =>
            GlobalVars.Client.ProductInfo().SupportsUIFeature("WorkspaceLicensing", false)
                ? Resources.ViewModel_ReadOnly_DescriptionWorkspace : Resources.ViewModel_ReadOnly_Description;

        /// <summary>
        /// Remembers the outgoing tab and suspends modifications; the matching resume message is
        /// sent in the finally block of OnCurrentItemChanged.
        /// </summary>
        protected override void OnCurrentItemChanging()
        {
            base.OnCurrentItemChanging();
            prevCurrentItem = CurrentItem;
            Messenger.Send(new SuspendModificationMessage(this, true));
        }

        /// <summary>
        /// Carries shared state (search text, filtering flags) into the new tab, loads it on first
        /// show, and refreshes its properties. A null new current item is undone by restoring the
        /// previous tab later on the dispatcher.
        /// </summary>
        protected override void OnCurrentItemChanged()
        {
            try
            {
                base.OnCurrentItemChanged();

                // During the deferred restore the per-tab work is skipped, but the finally block
                // still sends the resume message.
                if (preventCurrentItemsUpdate)
                {
                    return;
                }

                if (CurrentItem != null)
                {
                    CurrentItem.SearchString = SearchString;

                    // Filtering flags follow the new tab: a filterable tab supplies its own state;
                    // any other tab disables filtering and clears the summary.
                    if (CurrentItem is IFilterableViewModel filterable)
                    {
                        IsSupportFiltering = true;
                        IsFilteringActive = filterable.IsFilteringActive;
                        FilteringSummary = filterable.FilteringSummary;
                    }
                    else
                    {
                        IsSupportFiltering = false;
                        IsFilteringActive = false;
                        FilteringSummary = null;
                    }

                    // Tabs are loaded lazily, and at most once: only after the document itself is
                    // loaded; before that, LoadData loads whichever tab is current.
                    if (isLoaded && !CurrentItem.IsLoaded)
                    {
                        CurrentItem.LoadData();
                    }

                    CurrentItem.UpdateConstraintSetsIfNeeded();
                    CurrentItem.UpdateProperties();
                }
                else
                {
                    // A null current item is not kept. The previous tab is put back through the
                    // dispatcher, so the reassignment runs after this change has completed, with
                    // the guard flag raised so the nested change handler skips its work.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            preventCurrentItemsUpdate = true;
                            try
                            {
                                CurrentItem = prevCurrentItem;
                                CurrentItem.UpdateProperties();
                            }
                            finally
                            {
                                preventCurrentItemsUpdate = false;
                            }
                        }
                    ));
                }
            }
            finally
            {
                // The resume message is sent even when the tab update throws, so a suspension
                // begun in OnCurrentItemChanging is always balanced here.
                Messenger.Send(new SuspendModificationMessage(this, false));
            }
        }

        /// <summary>
        /// Delegates to the data provider with the board path and returns its result; the file name
        /// argument plays no part in it.
        /// </summary>
        public bool LoadStack(string pathToPcb, string fileName) =>
            Repository.DataProvider.SetStack(pathToPcb);

        /// <summary>
        /// A forced refresh: no prompt to discard modifications and no directive import.
        /// </summary>
        public void ReloadData()
        {
            RefreshDocument(true, false);
        }
        
        /// <summary>
        /// Modifications and analytics are paused while loading. A second call returns early, but
        /// the finally block still resumes both.
        /// </summary>
        public void LoadData()
        {
            Messenger.Send(new SuspendModificationMessage(this, true));
            baseServices.AnalyticsService?.Stop();
            try
            {
                if (isLoaded)
                {
                    return;
                }

                // Subscribes before the provider loads, so messages sent during loading already
                // reach the handlers.
                SubscribeMessenger();

                Repository.DataProvider.LoadData(document);

                if (IsStacksVisible)
                {
                    // The list is rebuilt inside the collection's suppress-change-events block,
                    // then the default entry is put back first with a null path.
                    using (Stacks.DeclareSuppressChangeEventsBlock())
                    {
                        Stacks.Clear();

                        Stacks.Add(new StackInfo(Resources.DefaultStackName, null));

                        // Walks the logical documents of the project that owns the focused
                        // document. The loop's local variable named document is the project's
                        // file, not the constraint document field.
                        IDXPProject project = GlobalVars.DXPWorkSpace.DM_FocusedDocument().DM_Project();

                        for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
                        {
                            IDXPDocument document = project.DM_LogicalDocuments(i);
                            // Only documents whose kind is "PCB" become stacks, named by file name
                            // and keeping the full path; for example a path ending in Board.PcbDoc
                            // gives the entry "Board.PcbDoc".
                            if (document.DM_DocumentKind() != "PCB")
                            {
                                continue;
                            }

                            var fullPath = document.DM_FullPath();
                            var fileName = System.IO.Path.GetFileName(fullPath);
                            Stacks.Add(new StackInfo(fileName, fullPath));
                        }
                    }
                    // After each load the default stack (the first entry) is selected.
                    SelectedStack = Stacks.First();
                }

                // Only the current tab is loaded here; the other tabs load when they are first
                // shown, through OnCurrentItemChanged.
                CurrentItem?.LoadData();
                baseServices.AnalyticsService?.Start();

                CheckIfDocumentIsOutdated();
                // Set last, so if any earlier step throws, isLoaded stays false and a later
                // LoadData call tries again.
                isLoaded = true;
            }
            finally
            {
                Messenger.Send(new SuspendModificationMessage(this, false));
                baseServices.AnalyticsService?.Start();
            }
        }

        /// <summary>
        /// Only ever raises the flag. A missing data provider counts as nothing to import, and the
        /// flag is cleared by RefreshDocument.
        /// </summary>
        private void CheckIfDocumentIsOutdated()
        {
            if (Repository.DataProvider?.HasAnyDirectivesToImport(document) ?? false)
            {
                IsOutdated = true;
            }
        }

        /// <summary>
        /// Tries the domains in a fixed order: clearance matrix, physical, electrical, and the
        /// all-rules tab last. A rule without a unique id is ignored. The search on the current tab
        /// is cleared before any lookup, and a tab shown afterwards receives the empty search too.
        /// </summary>
        private void HighlightRule(IHighLightRule highLightRule)
        {
            if (highLightRule == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(highLightRule.UniqueId))
            {
                return;
            }

            SearchString = "";

            if (TryHighlightClearanceMatrix(highLightRule))
            {
                return;
            }

            if (TryHighlightPhysical(highLightRule))
            {
                return;
            }

            if (TryHighlightElectrical(highLightRule))
            {
                return;
            }

            TryHighlightAll(highLightRule);
        }

        /// <summary>
        /// Handles four cases: the rule of the default physical constraint, a rule of some physical
        /// constraint, a same-net clearance (row named by the request), or a clearance constraint
        /// rule aimed at the column "All" from a non-class or untyped column, which is shown on the
        /// physical tab's clearance column.
        /// </summary>
        private bool TryHighlightPhysical(IHighLightRule highLightRule)
        {
            var defaultStackRule = document.DefaultPhysicalConstraint.RulesByTypeMap.Values.FirstOrDefault(r =>
                r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId));

            var physicalData = document.PhysicalConstraints.Values.FirstOrDefault(x =>
                x.Rules.FirstOrDefault(r =>
                    r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId)) != null);

            IClearanceConstraintData clearanceData = null;

            // When the rule is in neither physical source and is not a same-net clearance, only
            // the clearance-to-"All" case is still possible; anything else is not physical.
            if ((defaultStackRule == null) &&
                (physicalData == null) &&
                !highLightRule.IsSameNetClearance)
            {
                // IsMatching(ColumnType, false) accepts None, Net, DifferentialPair and PinPair,
                // so a class-typed column never reaches this lookup.
                clearanceData = highLightRule.ColumnName == "All" && IsMatching(highLightRule.ColumnType, false) ? 
                    document.ClearanceConstraints.Values.FirstOrDefault(x =>
                        x.Rules.FirstOrDefault(r =>
                            r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId)) != null) : null;
                if (clearanceData == null)
                {
                    return false;
                }
            }

            var physicalTabViewModel = Items.FirstOrDefault(i => i is PhysicalViewModel) as PhysicalViewModel;
            if (physicalTabViewModel == null)
            {
                return false;
            }

            // Loaded on demand so ItemsView holds rows to search even if the tab was never shown.
            if (!physicalTabViewModel.IsLoaded)
            {
                physicalTabViewModel.LoadData();
            }

            PhysicalItemViewModel item;
            RuleType ruleType;
            // Branch order sets the precedence: same-net clearance first, then the default-stack
            // rule, then the clearance-to-"All" case, and the physical constraint last.
            if (highLightRule.IsSameNetClearance)
            {
                item = physicalTabViewModel.ItemsView.Cast<PhysicalItemViewModel>()
                    .FirstOrDefault(p => p.Scope.Name.Equals(highLightRule.RowName));
                // A same-net request on the row "All" falls back to the default physical
                // constraint's row when no row is named "All".
                if (item == null && highLightRule.RowName.Equals("All"))
                {
                    item = physicalTabViewModel.ItemsView.Cast<PhysicalItemViewModel>()
                        .FirstOrDefault(p => p.Scope.Name.Equals(document.DefaultPhysicalConstraint.Scope.Name));
                }
                ruleType = RuleType.PhysicalClearance;
            }
            else if (defaultStackRule != null)
            {
                item = physicalTabViewModel.ItemsView.Cast<PhysicalItemViewModel>()
                    .FirstOrDefault(p => p.Scope.Name.Equals(document.DefaultPhysicalConstraint.Scope.Name));
                ruleType = defaultStackRule.RuleType;
            }
            else if (clearanceData != null)
            {
                // A row qualifies when its scope kind and name match the request and its Clearance
                // source rule is physical clearance data whose per-layer primitives include any
                // rule of the found clearance constraint.
                HashSet<IRuleData> validRules = clearanceData.Rules.ToHashSet<IRuleData>();
                item = physicalTabViewModel.ItemsView.Cast<PhysicalItemViewModel>().FirstOrDefault(p =>
                {
                    if (IsMatching(highLightRule.RowType, p.Scope.IsClass) && p.Scope.Name.Equals(highLightRule.RowName)
                    && p.GetSourceRules().TryGetValue(RuleType.Clearance, out var sourceRule))
                    {
                        if (sourceRule is not IPhysicalClearanceData physicalClearance)
                        {
                            return false;
                        }

                        return physicalClearance.LayerToClearancePrimitivesMap.Values.Any(validRules.Contains);
                    }
                    return false;
                });
                ruleType = RuleType.Clearance;
            }
            else
            {
                // Reaching this branch means physicalData is not null: the check above returns
                // when it, the default-stack rule and the clearance data are all absent.
                item = physicalTabViewModel.ItemsView.Cast<PhysicalItemViewModel>().FirstOrDefault(p =>
                    p.Scope.Name.Equals(physicalData.Scope.Name));
                var neededRule = physicalData?.Rules.FirstOrDefault(r =>
                    r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId));
                if (neededRule == null)
                {
                    return false;
                }
                ruleType = neededRule.RuleType;
            }

            if (item == null)
            {
                return false;
            }

            // The row is made visible and its parent expanded before the refresh, so the
            // visible-row index below counts it.
            item.IsVisible = true;
            item.ExpandParentIfChildIsVisible();
            physicalTabViewModel.ForceRefresh();

            // Row indexes count only visible items, matching the rows the grid shows; each branch
            // looks the row up by the same scope used to find the item.
            int rowInd;
            if (clearanceData != null)
            {
                rowInd = physicalTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                    IsMatching(highLightRule.RowType, p.Scope.IsClass) && p.Scope.Name.Equals(highLightRule.RowName));
            }
            else if (highLightRule.IsSameNetClearance)
            {
                rowInd = highLightRule.RowName.Equals("All") ?
                    physicalTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(document.DefaultPhysicalConstraint.Scope.Name)) :
                    physicalTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(highLightRule.RowName));
            }
            else if (defaultStackRule != null)
            {
                rowInd = physicalTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                    p.Scope.Name.Equals(document.DefaultPhysicalConstraint.Scope.Name));
            }
            else
            {
                rowInd = physicalTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                    p.Scope.Name.Equals(physicalData.Scope.Name));
            }

            // Column: the first map entry with the wanted rule type gives a field name, and its
            // position in Columns is the index; -1 when no entry or column matches.
            int colInd = -1;
            foreach (var rt in physicalTabViewModel.ColumnToRuleTypeMap)
            {
                if (ruleType == rt.Value)
                {
                    colInd = physicalTabViewModel.Columns.IndexOf(c => c.FieldName.Equals(rt.Key));
                    break;
                }
            }

            if (rowInd == -1 || colInd == -1)
            {
                return false;
            }

            // The cell is selected immediately; if the physical tab was not current yet, the cell
            // is also kept as pending so OnLoadedView selects it again once the view loads.
            physicalTabViewModel.SelectCell(rowInd, colInd);
            if (!Equals(CurrentItem, physicalTabViewModel))
            {
                highlightRowColumn = (rowInd, colInd);
            }
            CurrentItem = physicalTabViewModel;
            return true;
        }

        /// <summary>
        /// Scope kind check: None matches anything; Class, ClassAndNet and ClassAndPinPair need a
        /// class scope; Net, DifferentialPair and PinPair need a non-class scope; any other value
        /// matches nothing. For example (Net, true) gives false and (ClassAndNet, true) gives true.
        /// </summary>
        private static bool IsMatching(TMatrixItemType type, bool isClass)
        {
            switch (type)
            {
                case TMatrixItemType.None:
                    return true;
                case TMatrixItemType.Class:
                case TMatrixItemType.ClassAndNet:
                case TMatrixItemType.ClassAndPinPair:
                    return isClass;
                case TMatrixItemType.DifferentialPair:
                case TMatrixItemType.Net:
                case TMatrixItemType.PinPair:
                    return !isClass;
            }
            return false;
        }

        /// <summary>
        /// Only for requests whose row and column both match class scopes (or are untyped) and that
        /// are not same-net clearances; the rule must belong to some clearance constraint.
        /// </summary>
        private bool TryHighlightClearanceMatrix(IHighLightRule highLightRule)
        {
            if (highLightRule.IsSameNetClearance)
            {
                return false;
            }

            if (!IsMatching(highLightRule.ColumnType, true) ||
                !IsMatching(highLightRule.RowType, true))
            {
                return false;
            }

            var neededRule = document.ClearanceConstraints.Values
                    .FirstOrDefault(x => x.Rules.FirstOrDefault(r =>
                        r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId)) != null);
            if (neededRule == null)
            {
                return false;
            }

            var clearanceTabViewModel = Items.FirstOrDefault(i => i is ClearancesViewModel) as ClearancesViewModel;
            if (clearanceTabViewModel == null)
            {
                return false;
            }
            if (!clearanceTabViewModel.IsLoaded)
            {
                clearanceTabViewModel.LoadData();
            }

            // The row is found by scope name among Items; the column by the column whose Tag is
            // scope data named as the request's column.
            var rowInd = clearanceTabViewModel.Items.IndexOf(i => i.Scope.Name.Equals(highLightRule.RowName));
            var colInd = clearanceTabViewModel.Columns.IndexOf(c =>
                c is not null &&
                c.Tag is IScopeData scope &&
                scope.Name.Equals(highLightRule.ColumnName));

            // If either lookup fails, the first data cell (0, 2) is selected instead, so the
            // request still shows the matrix.
            if (rowInd == -1 || colInd == -1)
            {
                clearanceTabViewModel.SelectCell(0, 2);
                highlightRowColumn = (0, 2);
            }
            else
            {
                // Data columns start at column index 2. The data column index x is compared with
                // the row y and swapped when smaller, so the selected cell has a row index no
                // below its column. For example row 1, column 5 gives y 1 and x 3, swapped to y 3
                // and x 1, selecting (3, 3).
                var y = rowInd; //dataview
                var x = colInd - 2; //dataview
                if (y < x)
                {
                    (x, y) = (y, x);
                } //datagrid
                clearanceTabViewModel.SelectCell(y, x + 2);
                highlightRowColumn = (y, x + 2);
            }
            // When the clearance tab is already current, no view load is expected, so nothing is
            // kept pending.
            if (Equals(CurrentItem, clearanceTabViewModel))
            {
                highlightRowColumn = (-1, -1);
            }
            clearanceTabViewModel.UpdateProperties();
            CurrentItem = clearanceTabViewModel;
            return true;
        }

        /// <summary>
        /// Looks the unique id up in the default diff-pair and nets constraints and in the three
        /// electrical constraint maps; string.Equals also accepts a null id on either side.
        /// </summary>
        private bool TryHighlightElectrical(IHighLightRule highLightRule)
        {
            var defaultDiffPairsRule = document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.Values.FirstOrDefault(r =>
                string.Equals(r.UniqueId, highLightRule.UniqueId));
            var defaultNetsRule = document.DefaultElectricalNetsConstraint.RulesByTypeMap.Values.FirstOrDefault(r =>
                string.Equals(r.UniqueId, highLightRule.UniqueId));

            var electricalDiffPairsData = document.ElectricalDiffPairsConstraints.Values.FirstOrDefault(x =>
                x.Rules.FirstOrDefault(r => string.Equals(r.UniqueId, highLightRule.UniqueId)) != null);
            var electricalNetData = document.ElectricalNetsConstraints.Values.FirstOrDefault(x =>
                x.Rules.FirstOrDefault(r => string.Equals(r.UniqueId, highLightRule.UniqueId)) != null);
            var electricalPinPairsData = document.ElectricalPinPairsConstraints.Values.FirstOrDefault(x =>
                x.Rules.FirstOrDefault(r => string.Equals(r.UniqueId, highLightRule.UniqueId)) != null);

            if (electricalDiffPairsData != null ||
                electricalNetData != null ||
                electricalPinPairsData != null ||
                defaultNetsRule != null ||
                defaultDiffPairsRule != null)
            {
                var electricalTabViewModel =
                    Items.First(i => i is ElectricalViewModel) as ElectricalViewModel;
                if (electricalTabViewModel == null)
                {
                    return false;
                }

                if (!electricalTabViewModel.IsLoaded)
                {
                    electricalTabViewModel.LoadData();
                }

                // Sub-tabs are tried in the order diff pairs, nets, pin pairs; each helper returns
                // false at once when it has no data for its kind.
                if (TryHighlightElectricalDiffPairs(electricalTabViewModel, highLightRule, electricalDiffPairsData, defaultDiffPairsRule))
                {
                    return true;
                }

                if (TryHighlightElectricalNets(electricalTabViewModel, highLightRule, electricalNetData, defaultNetsRule))
                {
                    return true;
                }

                if (TryHighlightElectricalPinPairs(electricalTabViewModel, electricalPinPairsData))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only constraint data, not a default rule, leads to the pin pairs tab, and the column is
        /// always index 2.
        /// </summary>
        private bool TryHighlightElectricalPinPairs(ElectricalViewModel electrical, IElectricalPinPairsConstraintData electricalPinPairsData)
        {
            if (electricalPinPairsData == null)
            {
                return false;
            }
            var pinPairsTabViewModel =
                electrical.Items.FirstOrDefault(i => i is ElectricalPinPairsViewModel) as ElectricalPinPairsViewModel;
            if (pinPairsTabViewModel == null)
            {
                return false;
            }

            if (!pinPairsTabViewModel.IsLoaded)
            {
                pinPairsTabViewModel.LoadData();
            }

            var item = pinPairsTabViewModel.ItemsView.Cast<ElectricalPinPairsItemViewModel>()
                .FirstOrDefault(p => p.Scope.Name.Equals(electricalPinPairsData.Scope.Name));
            if (item == null)
            {
                return false;
            }

            item.IsVisible = true;
            item.ExpandParentIfChildIsVisible();
            pinPairsTabViewModel.ForceRefresh();

            // The row index is the item's position in the visible items of ItemsView, after the
            // refresh that shows it.
            var rowInd = pinPairsTabViewModel.ItemsView.Cast<ElectricalPinPairsItemViewModel>().Where(p => p.IsVisible).ToList().IndexOf(item);
            if (rowInd == -1)
            {
                return false;
            }

            var colInd = 2;

            pinPairsTabViewModel.SelectCell(rowInd, colInd);
            // The cell stays pending when either the pin pairs sub-tab or the electrical tab was
            // not already current, since either switch loads a view.
            if (!Equals(electrical.CurrentItem, pinPairsTabViewModel) || !Equals(CurrentItem, electrical))
            {
                highlightRowColumn = (rowInd, colInd);
            }
            electrical.CurrentItem = pinPairsTabViewModel;
            CurrentItem = electrical;
            return true;
        }

        /// <summary>
        /// The default nets rule takes precedence over a nets constraint; the rule type picked here
        /// selects the column through ColumnToRuleTypeMap.
        /// </summary>
        private bool TryHighlightElectricalNets(ElectricalViewModel electrical, IHighLightRule highLightRule, IElectricalNetsConstraintData electricalNetData, IRuleData defaultElectricalNets)
        {
            if (electricalNetData == null && defaultElectricalNets == null)
            {
                return false;
            }

            var netsTabViewModel =
                electrical.Items.FirstOrDefault(i => i is ElectricalNetsViewModel) as ElectricalNetsViewModel;
            if (netsTabViewModel == null)
            {
                return false;
            }

            if (!netsTabViewModel.IsLoaded)
            {
                netsTabViewModel.LoadData();
            }
            ElectricalNetsItemViewModel item = null;
            var columnIndex = -1;
            // The initial rule type is overwritten on every path that reaches the column lookup.
            var ruleType = RuleType.MAX_FANOUT;
            if (defaultElectricalNets != null)
            {
                item = netsTabViewModel.ItemsView.Cast<ElectricalNetsItemViewModel>().ToList()
                .FirstOrDefault(p => p.Scope.Name.Equals(document.DefaultElectricalNetsConstraint.Scope.Name));
                ruleType = defaultElectricalNets.RuleType;
            }
            else
            {
                item = netsTabViewModel.ItemsView.Cast<ElectricalNetsItemViewModel>()
                .FirstOrDefault(p => p.Scope.Name.Equals(electricalNetData.Scope.Name));
                var neededRule =
                    electricalNetData.Rules.FirstOrDefault(r =>
                        r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId));
                if (neededRule == null)
                {
                    return false;
                }
                ruleType = neededRule.RuleType;
            }

            foreach (var rt in netsTabViewModel.ColumnToRuleTypeMap)
            {
                if (ruleType == rt.Value)
                {
                    columnIndex = netsTabViewModel.Columns.IndexOf(c => c.FieldName.Equals(rt.Key));
                    break;
                }
            }
            if (item == null)
            {
                return false;
            }

            item.IsVisible = true;
            item.ExpandParentIfChildIsVisible();
            netsTabViewModel.ForceRefresh();

            // The row is the position, among visible items, of the row whose scope matches the
            // default nets constraint or the found nets constraint.
            var rowIndex = defaultElectricalNets != null ? netsTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(document.DefaultElectricalNetsConstraint.Scope.Name)) : netsTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(electricalNetData.Scope.Name));

            netsTabViewModel.SelectCell(rowIndex, columnIndex);
            if (!Equals(electrical.CurrentItem, netsTabViewModel) || !Equals(CurrentItem, electrical))
            {
                highlightRowColumn = (rowIndex, columnIndex);
            }
            electrical.CurrentItem = netsTabViewModel;
            CurrentItem = electrical;
            return true;
        }

        /// <summary>
        /// Same steps as the nets case: the default rule wins, the column comes from the rule type,
        /// and the row from the visible items; here a missing row or column returns false.
        /// </summary>
        private bool TryHighlightElectricalDiffPairs(ElectricalViewModel electrical, IHighLightRule highLightRule, IElectricalDiffPairsConstraintData electricalDiffPairsData, IRuleData defaultElectricalDiffPairs)
        {
            if (electricalDiffPairsData == null && defaultElectricalDiffPairs == null)
            {
                return false;
            }

            var diffPairsTabViewModel =
                electrical.Items.FirstOrDefault(i => i is ElectricalDiffPairsViewModel) as ElectricalDiffPairsViewModel;
            if (diffPairsTabViewModel == null)
            {
                return false;
            }

            if (!diffPairsTabViewModel.IsLoaded)
            {
                diffPairsTabViewModel.LoadData();
            }
            var rowInd = -1;
            var colInd = -1;
            ElectricalDiffPairsItemViewModel item = null;
            var ruleType = RuleType.MAX_FANOUT;
            if (defaultElectricalDiffPairs != null)
            {
                item = diffPairsTabViewModel.ItemsView.Cast<ElectricalDiffPairsItemViewModel>()
                .FirstOrDefault(p => p.Scope.Name.Equals(document.DefaultElectricalDiffPairsConstraint.Scope.Name));
                ruleType = defaultElectricalDiffPairs.RuleType;
            }
            else
            {
                item = diffPairsTabViewModel.ItemsView.Cast<ElectricalDiffPairsItemViewModel>()
                .FirstOrDefault(p => p.Scope.Name.Equals(electricalDiffPairsData.Scope.Name));
                var neededRule =
                    electricalDiffPairsData.Rules.FirstOrDefault(r =>
                        r.UniqueId != null && r.UniqueId.Equals(highLightRule.UniqueId));
                if (neededRule == null)
                {
                    return false;
                }
                ruleType = neededRule.RuleType;
            }

            foreach (var rt in diffPairsTabViewModel.ColumnToRuleTypeMap)
            {
                if (ruleType == rt.Value)
                {
                    colInd = diffPairsTabViewModel.Columns.IndexOf(c => c.FieldName.Equals(rt.Key));
                    break;
                }
            }
            if (item == null)
            {
                return false;
            }

            item.IsVisible = true;
            item.ExpandParentIfChildIsVisible();
            diffPairsTabViewModel.ForceRefresh();

            rowInd = defaultElectricalDiffPairs != null ? diffPairsTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(document.DefaultElectricalDiffPairsConstraint.Scope.Name)) : diffPairsTabViewModel.Items.Where(i => i.IsVisible).IndexOf(p =>
                        p.Scope.Name.Equals(electricalDiffPairsData.Scope.Name));

            if (rowInd == -1 || colInd == -1)
            {
                return false;
            }

            diffPairsTabViewModel.SelectCell(rowInd, colInd);
            if (!Equals(electrical.CurrentItem, diffPairsTabViewModel) || !Equals(CurrentItem, electrical))
            {
                highlightRowColumn = (rowInd, colInd);
            }
            electrical.CurrentItem = diffPairsTabViewModel;
            CurrentItem = electrical;
            return true;
        }

        /// <summary>
        /// Fallback for rules no domain tab claimed: finds the rule group containing a rule whose
        /// source object has the requested unique id.
        /// </summary>
        private bool TryHighlightAll(IHighLightRule highLightRule)
        {
            var allRulesViewModel = Items.First(i => i is AllRulesViewModel) as AllRulesViewModel;
            if (allRulesViewModel == null)
            {
                return false;
            }

            if (!allRulesViewModel.IsLoaded)
            {
                allRulesViewModel.LoadData();
            }

            var ruleTypeViewModel = allRulesViewModel.Items.FirstOrDefault(r => r.Items.FirstOrDefault(x =>
                x.GetSourceObject()?.UniqueId == highLightRule.UniqueId) != null);
            if (ruleTypeViewModel == null)
            {
                return false;
            }

            BaseRuleViewModel rule = ruleTypeViewModel.Items.FirstOrDefault(x =>
                x.GetSourceObject()?.UniqueId == highLightRule.UniqueId);
            // When a group holds several clearance matrix rules, the first id match may be the
            // wrong one; scope names and kinds of both ends narrow it, and only an unambiguous
            // single match replaces it.
            if (rule is ClearancesMatrixViewModel)
            {
                ClearancesMatrixViewModel[] rules = ruleTypeViewModel.Items
                    .OfType<ClearancesMatrixViewModel>()
                    .ToArray();
                if (rules.Length > 1)
                {
                    var rowType = highLightRule.RowType;
                    var columnType = highLightRule.ColumnType;
                    ClearancesMatrixViewModel[] target = rules.Where(x =>
                        x.FromScopeData.Name == highLightRule.RowName &&
                        x.ToScopeData.Name == highLightRule.ColumnName &&
                        IsMatching(rowType, x.FromScopeData.IsClass) &&
                        IsMatching(columnType, x.ToScopeData.IsClass)).ToArray();
                    if (target.Length == 1)
                    {
                        rule = target[0];
                    }
                }
            }

            if (rule == null)
            {
                return false;
            }

            // Views are updated, the group expanded and the rule made visible before its row is
            // looked up in ItemsView.
            allRulesViewModel.UpdateView();
            ruleTypeViewModel.ExpandGroup(true);

            rule.IsVisible = true;
            rule.UpdateView();
            var rowInd = ruleTypeViewModel.ItemsView.OfType<BaseRuleViewModel>().ToList().IndexOf(rule);

            if (rowInd == -1)
            {
                return false;
            }

            // An offset of 1 for an advanced rule or 2 otherwise is added to the rule's visible
            // index, and column 1 is selected; a non-advanced rule at index 4 selects (6, 1).
            var colInd = rule.IsAdvancedRule ? 1 : 2;

            ruleTypeViewModel.SelectCell(rowInd + colInd, 1);
            if (!Equals(allRulesViewModel.CurrentItem, ruleTypeViewModel) || !Equals(CurrentItem, allRulesViewModel))
            {
                highlightRowColumn = (rowInd + colInd, 1);
            }
            allRulesViewModel.CurrentItem = ruleTypeViewModel;
            CurrentItem = allRulesViewModel;
            return true;
        }

        /// <summary>
        /// Clears the tabs and every registered command, and drops the messages added by
        /// SubscribeMessenger; the constructor's registrations are left in place.
        /// </summary>
        public void UnloadData()
        {
            analyticsHelper?.OnClosing();
            Items.Clear();
            CommandProxy.UnRegisterAllCommands();
            UnsubscribeMessenger();
        }

        /// <summary>
        /// Registered by LoadData; every message here must also be unregistered in
        /// UnsubscribeMessenger, which UnloadData calls.
        /// </summary>
        private void SubscribeMessenger()
        {
            Messenger.Register<UnitSystemChangedMessage>(this, OnUnitSystemChangedMessage);
            Messenger.Register<DataSynchronizedMessage>(this, OnDataSynchronizedMessage);
            Messenger.Register<SourceDocumentOutdated>(this, OnSourceDocumentOutdated);
            Messenger.Register<ScopesChangedMessage>(this, OnScopesChangedMessage);
            Messenger.Register<ActiveFilteringChangedMessage>(this, OnActiveFilteringChanged);
        }

        private void UnsubscribeMessenger()
        {
            Messenger.Unregister<UnitSystemChangedMessage>(this, OnUnitSystemChangedMessage);
            Messenger.Unregister<DataSynchronizedMessage>(this, OnDataSynchronizedMessage);
            Messenger.Unregister<SourceDocumentOutdated>(this, OnSourceDocumentOutdated);
            Messenger.Unregister<ScopesChangedMessage>(this, OnScopesChangedMessage);
            Messenger.Unregister<ActiveFilteringChangedMessage>(this, OnActiveFilteringChanged);
        }

        private void GoToClearances(GoToClearancesMessage message)
        {
            var clearanceTab = Items.FirstOrDefault(i => i is ClearancesViewModel);
            if (clearanceTab != null)
            {
                CurrentItem = clearanceTab;
            }
        }

        private void OnActivateDomainViewMessage(ActivateDomainViewMessage viewMessage)
        {
            ActivateDomainView(viewMessage.Domain);
        }

        /// <summary>
        /// All electrical domains, coupling included, map to the electrical tab. An unlisted domain
        /// or a missing tab leaves the current tab unchanged.
        /// </summary>
        private void ActivateDomainView(DataDomain domain)
        {
            IChildViewModel tabViewModel = null;

            switch (domain)
            {
                case DataDomain.Clearance:
                    tabViewModel = Items.FirstOrDefault(i => i is ClearancesViewModel);
                    break;
                case DataDomain.Physical:
                    tabViewModel = Items.FirstOrDefault(i => i is PhysicalViewModel);
                    break;
                case DataDomain.NetsElectrical:
                case DataDomain.DiffPairsElectrical:
                case DataDomain.PinPairsElectrical:
                case DataDomain.DiffPairsCouplingElectrical:
                    tabViewModel = Items.FirstOrDefault(i => i is ElectricalViewModel);
                    break;
                case DataDomain.AllRules:
                    tabViewModel = Items.FirstOrDefault(i => i is AllRulesViewModel);
                    break;
            }

            if (tabViewModel == null)
            {
                return;
            }

            CurrentItem = tabViewModel;
        }

        /// <summary>
        /// The tab of the undone change is shown first, then its data is refreshed.
        /// </summary>
        private void OnUndoExecuted(UndoExecutedMessage message)
        {
            ActivateDomainView(message.Domain);
            RefreshAfterUndo(message.ModificationContext);
        }

        /// <summary>
        /// A batch context is unrolled one level and each inner context is sent by its own domain;
        /// any other context is handled directly.
        /// </summary>
        private void RefreshAfterUndo(IModificationContext modificationContext)
        {
            if (modificationContext is BatchModificationContext batchContext)
            {
                foreach (IModificationContext context in batchContext.Contexts)
                {
                    RefreshAfterUndoImpl(context);
                }
                return;
            }
            RefreshAfterUndoImpl(modificationContext);
        }

        /// <summary>
        /// Domains without a case here, such as diff pair coupling, get no refresh after undo.
        /// </summary>
        private void RefreshAfterUndoImpl(IModificationContext modificationContext)
        {
            switch (modificationContext.Domain)
            {
                case DataDomain.Clearance:
                    RefreshClearanceViewAfterUndo(modificationContext);
                    break;
                case DataDomain.Physical:
                    RefreshPhysicalViewAfterUndo(modificationContext);
                    break;
                case DataDomain.NetsElectrical:
                    RefreshElectricalNetsViewAfterUndo(modificationContext);
                    break;
                case DataDomain.DiffPairsElectrical:
                    RefreshElectricalDiffPairsViewAfterUndo(modificationContext);
                    break;
                case DataDomain.PinPairsElectrical:
                    RefreshElectricalPinPairsViewAfterUndo(modificationContext);
                    break;
                case DataDomain.AllRules:
                    RefreshAllRulesAfterUndo(modificationContext);
                    break;
            }
        }

        /// <summary>
        /// Each refresh below looks its tab up by type and does nothing when the tab is absent;
        /// electrical refreshes go through the electrical tab to the matching sub-tab.
        /// </summary>
        private void RefreshClearanceViewAfterUndo(IModificationContext modificationContext)
        {
            var clearanceView = Items.FirstOrDefault(i => i is ClearancesViewModel) as ClearancesViewModel;
            if (clearanceView == null)
            {
                return;
            }

            clearanceView.RefreshAfterUndo(modificationContext);
        }

        private void RefreshElectricalNetsViewAfterUndo(IModificationContext modificationContext)
        {
            var electricalTabViewModel =
                Items.FirstOrDefault(i => i is ElectricalViewModel) as ElectricalViewModel;
            if (electricalTabViewModel == null)
            {
                return;
            }

            var netsTabViewModel =
                electricalTabViewModel.Items.FirstOrDefault(i => i is ElectricalNetsViewModel) as
                    ElectricalNetsViewModel;
            netsTabViewModel?.RefreshAfterUndo(modificationContext);
        }

        private void RefreshElectricalDiffPairsViewAfterUndo(IModificationContext modificationContext)
        {
            var electricalTabViewModel =
                Items.FirstOrDefault(i => i is ElectricalViewModel) as ElectricalViewModel;
            if (electricalTabViewModel == null)
            {
                return;
            }

            var diffPairsTabViewModel =
                electricalTabViewModel.Items.FirstOrDefault(i => i is ElectricalDiffPairsViewModel) as
                    ElectricalDiffPairsViewModel;
            diffPairsTabViewModel?.RefreshAfterUndo(modificationContext);
        }

        private void RefreshElectricalPinPairsViewAfterUndo(IModificationContext modificationContext)
        {
            var electricalTabViewModel =
                Items.FirstOrDefault(i => i is ElectricalViewModel) as ElectricalViewModel;
            if (electricalTabViewModel == null)
            {
                return;
            }

            var pinPairsTabViewModel =
                electricalTabViewModel.Items.FirstOrDefault(i => i is ElectricalPinPairsViewModel) as
                    ElectricalPinPairsViewModel;
            pinPairsTabViewModel?.RefreshAfterUndo(modificationContext);
        }

        private void RefreshAllRulesAfterUndo(IModificationContext modificationContext)
        {
            var allRulesView = Items.FirstOrDefault(i => i is AllRulesViewModel) as AllRulesViewModel;
            if (allRulesView == null)
            {
                return;
            }

            allRulesView.RefreshAfterUndo(modificationContext);
        }

        private void RefreshPhysicalViewAfterUndo(IModificationContext modificationContext)
        {
            var phiscalView = Items.FirstOrDefault(i => i is PhysicalViewModel) as PhysicalViewModel;
            if (phiscalView == null)
            {
                return;
            }

            phiscalView.RefreshAfterUndo(modificationContext);
        }
        /// <summary>
        /// A message with a unit system becomes an explicit choice through its designator; without
        /// one it asks for a plain toggle.
        /// </summary>
        private void OnUnitSystemChangedMessage(UnitSystemChangedMessage message)
        {
            if (message.UnitSystem != null)
            {
                ChangeUnitSystem(Repository.Settings.GetUnitDesignator(message.UnitSystem));
            }
            else
            {
                ChangeUnitSystem();
            }
        }
        /// <summary>
        /// A null designator after any explicit choice is ignored. Any designator makes later plain
        /// toggles ignored for good. When the settings report a change, every tab's view is
        /// updated; the current tab's properties are refreshed either way.
        /// </summary>
        private void ChangeUnitSystem(string unitDesignator = null)
        {
            if (unitDesignator == null && isManualChanged) return; 
            isManualChanged = unitDesignator != null || isManualChanged;
            if (Repository.Settings.ToggleUnitSystem(unitDesignator))
            {
                foreach (var item in Items)
                {
                    item.UpdateView();
                }
            }
            CurrentItem?.UpdateProperties();
        }

        private void OnDataSynchronizedMessage(DataSynchronizedMessage message)
        {
            CurrentItem?.UpdateProperties();
        }

        private void OnScopesChangedMessage(ScopesChangedMessage obj)
        {
            CurrentItem?.UpdateProperties();
        }

        private void OnSourceDocumentOutdated(SourceDocumentOutdated message)
        {
            IsOutdated = true;
        }

        private void OnActiveFilteringChanged(ActiveFilteringChangedMessage obj)
        {
            IsFilteringActive = obj.IsFilteringActive;
            FilteringSummary = obj.FilteringSummary;
        }

        private IReadOnlyDictionary<string, object> GetChangeMeasurementUnitsState()
        {
            return Repository.Settings.GetMeasurementUnitsStates();
        }

        /// <summary>
        /// The command's index is mapped to a designator by the settings, which also counts as an
        /// explicit choice in ChangeUnitSystem.
        /// </summary>
        private void ChangeMeasurementUnits(int index)
        {
            var unitDesignator = Repository.Settings.GetUnitDesignatorByIndex(index);
            ChangeUnitSystem(unitDesignator);
        }

        /// <summary>
        /// The unit command is always enabled.
        /// </summary>
        private bool ChangeMeasurementUnitsCommandState(int obj)
        {
            return true;
        }

        /// <summary>
        /// Flips the stored setting and broadcasts the option's name, so the tabs can redraw.
        /// </summary>
        private void ChangeShowOnlyObjectsCustomValuesCommand()
        {
            bool value = Repository.Settings.GetShowOnlyObjectsCustomValues();
            Repository.Settings.SetShowOnlyObjectsCustomValues(!value);
            Messenger.Send(new ViewOptionsChangedMessage(this, "ShowOnlyObjectsCustomValues"));
        }

        /// <summary>
        /// The state holds delegates evaluated on demand: "Visible" follows whether the current tab
        /// supports the option (false with no tab), "Checked" the stored setting.
        /// </summary>
        private IReadOnlyDictionary<string, object> GetShowOnlyObjectsCustomValuesCommandState()
        {
            return new Dictionary<string, object>
            {
                { "Visible", new Func<bool>(() => CurrentItem?.IsShowCustomValueSupported ?? false)},
                { "Checked", new Func<bool>(() => Repository.Settings.GetShowOnlyObjectsCustomValues()) }
            };
        }

        private void ChangeShowDefaultValues()
        {
            bool value = Repository.Settings.GetShowDefaultValues();
            Repository.Settings.SetShowDefaultValues(!value);
            Messenger.Send(new ViewOptionsChangedMessage(this, "ShowDefaultValues"));
        }

        private IReadOnlyDictionary<string, object> GetShowDefaultValuesState()
        {
            return new Dictionary<string, object>
            {
                { "Visible", new Func<bool>(() => CurrentItem?.IsShowDefaultValues ?? false)},
                { "Checked", new Func<bool>(() => Repository.Settings.GetShowDefaultValues()) }
            };
        }

        /// <summary>
        /// The document commands that act on the current tab: a constraint added to or removed from
        /// the all-rules tab's current rule list (an advanced rule of its kind) or the current scope
        /// of the electrical nets' or differential pairs' tab (the rule of the current column); the
        /// current constraint edited in the host's properties panel; the current scope cross-probed
        /// on the design; the custom scopes' dialog; a constraint another editor names shown.
        /// </summary>
        private void RegisterTabCommands()
        {
            // Both delegates resolve the tab's command at call time, so the host command follows
            // whatever tab is current; with no matching tab it does nothing and reports disabled.
            CommandProxy.RegisterCommand("AddConstraint", new SimpleCommand(
                () => CurrentAddConstraintCommand?.Execute(null), () => CurrentAddConstraintCommand?.CanExecute(null) == true));
            CommandProxy.RegisterCommand("RemoveConstraint", new SimpleCommand(
                () => CurrentRemoveConstraintCommand?.Execute(null), () => CurrentRemoveConstraintCommand?.CanExecute(null) == true));
            // Enabled when a scope row is current in a domain tab, or when the all-rules tab's
            // current group has selected rules; it only sends a message.
            CommandProxy.RegisterCommand("EditConstraint", new SimpleCommand(
                () => Messenger.Send(new ShowPropertiesMessage(this)),
                () => CurrentScope != null || (CurrentItem as AllRulesViewModel)?.CurrentItem?.SelectedItemsCount > 0));
            // Builds the cross-probe expression from the current scope and runs it with the
            // repository's options; disabled when no scope row is current.
            CommandProxy.RegisterCommand("CrossProbe", new SimpleCommand(
                () => Repository.CrossProbe.CrossProbe(Repository.CrossProbe.GetCrossProbeExpression(CurrentScope), Repository.CrossProbe.GetCrossProbeOptions()),
                () => CurrentScope != null));
            CommandProxy.RegisterCommand("ShowCustomScopes", new SimpleCommand(
                () => Items.OfType<AllRulesViewModel>().FirstOrDefault()?.OpenCustomScopeManagerCommand.Execute(null),
                () => Items.OfType<AllRulesViewModel>().FirstOrDefault()?.OpenCustomScopeManagerCommand.CanExecute(null) == true));
            // Enabled only when the parameters name a scope that holds a constraint in one of the
            // five domains.
            CommandProxy.RegisterCommand("CrossProbeToConstraint", new RelayCommand<object>(CrossProbeToConstraint, parameters => FindConstraint(parameters?.ToString()) != null));
        }

        /// <summary>
        /// Recomputed on each access: the all-rules group's add command, or the create-rule command
        /// of the nets or diff pairs sub-tab; null elsewhere.
        /// </summary>
        private ICommand CurrentAddConstraintCommand => CurrentItem switch
        {
            AllRulesViewModel allRules => allRules.CurrentItem?.AddConstraintCommand,
            ElectricalViewModel { CurrentItem: ElectricalNetsViewModel nets } => nets.CreateNewRuleCommand,
            ElectricalViewModel { CurrentItem: ElectricalDiffPairsViewModel diffPairs } => diffPairs.CreateNewRuleCommand,
            _ => null,
        };

        /// <summary>
        /// For the all-rules tab a new command is built on each access, disabled in read-only mode
        /// or when no advanced rule is selected.
        /// </summary>
        private ICommand CurrentRemoveConstraintCommand => CurrentItem switch
        {
            AllRulesViewModel { CurrentItem: { } rules } => new SimpleCommand(rules.RemoveSelectedAdvancedRules, () => !IsReadOnly && rules.IsAnyAdvancedRuleSelected()),
            ElectricalViewModel { CurrentItem: ElectricalNetsViewModel nets } => nets.RemoveRuleCommand,
            ElectricalViewModel { CurrentItem: ElectricalDiffPairsViewModel diffPairs } => diffPairs.RemoveRuleCommand,
            _ => null,
        };

        /// <summary>
        /// The scope of the current row of the current tab (of the electrical tab's current tab).
        /// </summary>
        private IScopeData CurrentScope => ((CurrentItem as ElectricalViewModel)?.CurrentItem ?? (object)CurrentItem) switch
        {
            ClearancesViewModel clearances => clearances.CurrentItem?.Scope,
            PhysicalViewModel physical => physical.CurrentItem?.Scope,
            ElectricalNetsViewModel nets => nets.CurrentItem?.Scope,
            ElectricalDiffPairsViewModel diffPairs => diffPairs.CurrentItem?.Scope,
            ElectricalPinPairsViewModel pinPairs => pinPairs.CurrentItem?.Scope,
            _ => null,
        };

        /// <summary>
        /// The scope a cross probe names (ITEMNAME1, as for a rule to highlight) that holds a
        /// constraint, with the domain holding it (the first in the order of the tabs).
        /// </summary>
        private (IScopeData Scope, DataDomain Domain)? FindConstraint(string parameters)
        {
            // The parameters are parsed as a state string; without an ITEMNAME1 entry nothing is
            // found.
            if (!parameters.ParseParametersStateString().TryGetValue("ITEMNAME1", out var name))
            {
                return null;
            }

            // Domains are searched in this fixed order, and the first scope whose name equals the
            // item name wins.
            var constraints = new (IEnumerable<IScopeData> Scopes, DataDomain Domain)[]
            {
                (document.ClearanceConstraints.Keys, DataDomain.Clearance),
                (document.PhysicalConstraints.Keys, DataDomain.Physical),
                (document.ElectricalNetsConstraints.Keys, DataDomain.NetsElectrical),
                (document.ElectricalDiffPairsConstraints.Keys, DataDomain.DiffPairsElectrical),
                (document.ElectricalPinPairsConstraints.Keys, DataDomain.PinPairsElectrical),
            };
            // The cast to a nullable tuple lets FirstOrDefault return null, not a default tuple,
            // when no scope matches.
            return constraints.SelectMany(constraint => constraint.Scopes.Where(scope => scope.Name == name)
                    .Select(scope => ((IScopeData Scope, DataDomain Domain)?)(scope, constraint.Domain)))
                .FirstOrDefault();
        }

        /// <summary>
        /// The tab of the constraint's domain is shown and searched for the constraint's scope.
        /// </summary>
        private void CrossProbeToConstraint(object parameters)
        {
            if (FindConstraint(parameters?.ToString()) is not { } constraint)
            {
                return;
            }

            // Shows the domain's tab; for an electrical domain the sub-tab whose Domain matches is
            // then picked, otherwise the current sub-tab stays.
            ActivateDomainView(constraint.Domain);
            if (CurrentItem is ElectricalViewModel electrical)
            {
                electrical.CurrentItem = electrical.Items.FirstOrDefault(item => (item as IChildViewModel)?.Domain == constraint.Domain) ?? electrical.CurrentItem;
            }

            // The scope name becomes the search text, which the setter passes on to the now
            // current tab.
            SearchString = constraint.Scope.Name;
        }

        /// <summary>
        /// Only a filterable current tab can open the filter manager, and only when that tab allows
        /// it.
        /// </summary>
        private bool CanOpenFilterManager()
        {
            if (CurrentItem is not IFilterableViewModel filterableViewModel)
            {
                return false;
            }

            return filterableViewModel.CanOpenFilterManager();
        }

        private void OpenFilterManager()
        {
            if (CurrentItem is not IFilterableViewModel filterableViewModel)
            {
                return;
            }

            filterableViewModel.OpenFilterManager();
        }

        /// <summary>
        /// A non-forced refresh stops if the user keeps unsaved modifications. The undo history is
        /// cleared and modifications suspended, then directive rules and the document are reloaded.
        /// Directives are imported only when supported and requested, and the document stays
        /// outdated when that import added no scopes.
        /// </summary>
        private void RefreshDocument(bool forceRefresh, bool showImportDirectiveDialog)
        {
            if (!forceRefresh && !DiscardIfModified())
            {
                return;
            }

            var scopesWasAdded = false;
            baseServices.AnalyticsService?.Stop();
            try
            {
                UndoManager.Reset();

                Messenger.Send(new SuspendModificationMessage(this, true));

                Repository?.SchematicDirectiveRules.Refresh();
                Repository?.DataProvider?.RefreshDocument(document);

                if (baseServices.FeatureSupportInfoProvider.SupportsImportFromDirectives()
                    & showImportDirectiveDialog)
                {
                    Repository?.DataProvider?.ImportFromDirectives(document, true, false, out scopesWasAdded);
                    IsOutdated = !scopesWasAdded;
                }
                else
                {
                    IsOutdated = false;
                }
            }
            finally
            {
                // Runs even when reloading throws: listeners hear of the synchronisation,
                // modifications resume, the data-changed message carries whether scopes were
                // added, and every tab refreshes.
                baseServices.AnalyticsService?.Start();

                Messenger.Send(new DataSynchronizedMessage(this));
                Messenger.Send(new SuspendModificationMessage(this, false));
                Messenger.Send(new DocumentDataChangedMessage(this, scopesWasAdded));

                Items.ForEach(viewModel => viewModel.Refresh());

                // Analytics are told whether this refresh imported directives that added scopes.
                analyticsHelper?.OnRefresh(showImportDirectiveDialog && scopesWasAdded);
            }
        }

        /// <summary>
        /// Proceeds when there are no modifications, and also when the provider is missing, since a
        /// null result is not true; otherwise the user must confirm discarding the changes.
        /// </summary>
        public bool DiscardIfModified()
        {
            return Repository?.DataProvider?.HasModifications() != true || baseServices.DialogsProvider.ConfirmNoYes(Resources.DiscardChangesMessage);
        }
        #endregion
    }
}
