/*
 * Runs the compare-and-merge workflow for the panel. OnMove picks one of four repository
 * comparisons: base, two open boards, three or more open boards, or local against server. It
 * stores the outcome in localCompareResult (two-way) or remoteCompareResult (three-way). It then
 * turns the difference tree and conflict list into grouped view models in Changes and Conflicts,
 * plus the flat CompareDataSource the tree binds to. Selection changes and resolve-action messages
 * go back to the repository as the set of object differences to highlight and the chosen conflict
 * states. ExecuteMergeCommand applies whichever result is held, clears it and moves the parent to
 * the MergedLocally state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Models;
using CollaborativeEditing.Models.Comparison;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.Models.Processes;
using CollaborativeEditing.Models.VCS;
using CollaborativeEditing.Resources;
using CollaborativeEditing.ViewModels.Changes;
using CollaborativeEditing.ViewModels.Changes.Clearance;
using CollaborativeEditing.ViewModels.Stubs;
using Localization = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.MergeAndCompare
{
    public partial class MergeAndComparePanelViewModel
    {
        /// <summary>
        /// Limit on direct children per non-copper category or union node; past it, further
        /// differences are gathered into one trailing TooManyChangesViewModel instead of separate
        /// rows.
        /// </summary>
        private const int maxObjectDiffsToDisplay = 3000;

        /// <summary>
        /// True only when the repository reports a compared state and the last result was local:
        /// either a two-way result is held, or the three-way result is not remote. A null
        /// remoteCompareResult makes the lifted comparison null == false, which is false, so that
        /// side counts only when a result exists.
        /// </summary>
        private bool WasLocalCompare()
        {
            return repository.IsCompared() &&
                (localCompareResult != null || remoteCompareResult?.IsRemote == false);
        }

        /// <summary>
        /// Any add, remove or reset in the selection re-highlights just the selected items.
        /// </summary>
        private void HandleCurrentItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            HighlightSelection();
        }

        /// <summary>
        /// Gathers the object differences behind every selected item, with groups expanding to
        /// their children through GetObjectDifferences, and drops nulls. If CurrentItems is null,
        /// the conditional chain yields null and an empty array is passed to the repository.
        /// </summary>
        private void HighlightSelection()
        {
            var differencesItem = ((IEnumerable<BaseChangeViewModel>)CurrentItems)?
                .Cast<BaseChangeViewModel>()
                .SelectMany(item => GetObjectDifferences(item) ?? Enumerable.Empty<RT_Comparison.Interfaces.ICMP_ObjectDifference>())
                .Where(item => item != null)
                .ToArray();

            var differencesItems = differencesItem ?? Array.Empty<RT_Comparison.Interfaces.ICMP_ObjectDifference>();

            // Keeps one difference per GetId so each object is sent once; for example, two
            // selected rows that both hold the difference with id 7 yield a single entry, the
            // first one found.
            var visibleItems = differencesItems
                .GroupBy(item => item.GetId())
                .Select(group => group.First())
                .ToArray();

            repository.SetObjectDifferencesVisible(visibleItems);
        }

        /// <summary>
        /// Same as HighlightSelection, but over every change group and conflict group; used after a
        /// compare and when zoom is enabled with nothing selected. Union removes repeated view
        /// model references.
        /// </summary>
        private void HighlightAll()
        {
            var differencesItem = Changes.Cast<BaseChangeViewModel>()
                .Union(Conflicts.Cast<BaseChangeViewModel>())
                .SelectMany(item => GetObjectDifferences(item) ?? Enumerable.Empty<RT_Comparison.Interfaces.ICMP_ObjectDifference>())
                .Where(item => item != null)
                .ToArray();

            var differencesItems = differencesItem ?? Array.Empty<RT_Comparison.Interfaces.ICMP_ObjectDifference>();

            var visibleItems = differencesItems
                .GroupBy(item => item.GetId())
                .Select(group => group.First())
                .ToArray();

            repository.SetObjectDifferencesVisible(visibleItems);
        }

        /// <summary>
        /// The cast throws InvalidCastException if CurrentItems is not an
        /// ObservableCollection&lt;BaseChangeViewModel&gt;. The handler is attached to the
        /// collection instance present at this moment.
        /// </summary>
        private void Subscribe()
        {
            ((System.Collections.ObjectModel.ObservableCollection<BaseChangeViewModel>)CurrentItems).CollectionChanged += HandleCurrentItemsChanged;
            messenger.Register<Messages.ResolveActionChangedMessage>(this, HandleResolveActionChangedMessage);
        }

        /// <summary>
        /// Entry point when the panel becomes active; anything other than CompareStateParameters is
        /// ignored. A compare against the latest revision is skipped once a result exists unless
        /// Force is set, while local and base modes always rerun. Both held results and the data
        /// source are cleared first, so a compare that returns null leaves CompareDataSource empty.
        /// </summary>
        public override void OnMove(BaseStateParameters source)
        {
            if (!(source is CompareStateParameters parameters))
                return;

            var fromChanges = parameters.Mode == CompareMode.Local;
            var isBaseComparison = parameters.Mode == CompareMode.Base;

            if (parameters.Force)
            {
                // Resets the backing field without a change notification, only so that the guard
                // below lets this run proceed.
                hasBeenCompared = false;
            }

            // Example: Mode Latest with an existing result and Force false returns here and keeps
            // the current tree untouched.
            if (hasBeenCompared && !fromChanges && !isBaseComparison)
            {
                return;
            }

            // A non-empty revision hides the message and main button; otherwise the button is
            // chosen from the repository flags as they are before this compare.
            UpdateButtonsStates(parameters.Revision);

            CleanupCompareDataSource();

            AnalyticsMonitor.TrackFeatureStart("PCB.CollaborativeEditing", "Compare");

            // Cleared before branching so that WasLocalCompare and ExecuteMergeCommand only ever
            // see the result of this run.
            localCompareResult = null;
            remoteCompareResult = null;

            // BASE comparison
            if (isBaseComparison)
            {
                // A base comparison gives a two-way result, so only changes are populated and
                // Conflicts keeps whatever it held.
                localCompareResult = repository.CompareWithBase(parameters.Revision);
                if (localCompareResult != null)
                {
                    CommitInformation = new CommitInformationViewModel(localCompareResult.RevisionInfo, repository);
                    PopulateDifferenceItems(localCompareResult.Changes.GetDifferences());
                    HasBeenCompared = true;
                }
            }
            // LOCAL comparison
            else if (fromChanges)
            {
                // LOCAL Compare 3 PCBs
                if (PcbHelper.GetOpenPCBDocuments().Count() >= 3)
                {
                    // With three or more open boards the local compare is three-way and is kept in
                    // remoteCompareResult. It therefore gets conflict rows, and at merge time its
                    // IsRemote flag picks local or remote application.
                    remoteCompareResult = repository.CompareLocal3PCBs();

                    if (remoteCompareResult != null)
                    {
                        PopulateDifferenceItems(remoteCompareResult.Changes.GetDifferences());
                        PopulateConflictItems(remoteCompareResult.Conflicts);
                        HasBeenCompared = true;
                    }
                }
                // LOCAL Compare 2 PCBs
                else
                {
                    localCompareResult = repository.CompareLocal2PCBs();

                    if (localCompareResult != null)
                    {
                        // A compare of two open boards has no revision, so the commit details are
                        // built from RevisionInfo.Empty.
                        CommitInformation = new CommitInformationViewModel(RevisionInfo.Empty, repository);
                        PopulateDifferenceItems(localCompareResult.Changes.GetDifferences());
                        HasBeenCompared = true;
                    }
                }
            }
            // Server comparison (local Board vs server Board)
            else
            {
                // Local board against the server board. Only this branch resets the refresh banner
                // on success and cancels on failure, which navigates away from the panel.
                remoteCompareResult = repository.CompareRemote();

                if (remoteCompareResult != null)
                {
                    CommitInformation = new CommitInformationViewModel(remoteCompareResult.RevisionInfo, repository);
                    PopulateDifferenceItems(remoteCompareResult.Changes.GetDifferences());
                    PopulateConflictItems(remoteCompareResult.Conflicts);

                    HasBeenCompared = true;
                    // fromCompare true clears the refresh banner, because the tree now reflects
                    // the board at that path.
                    UpdateRefreshStatus(repository.GetBoardPath(), localModification: false, fromCompare: true);
                }
                else
                {
                    HasBeenCompared = false;
                    // CancelCompare is async void, so this call can return before its navigation
                    // completes, and the remaining lines of OnMove still run.
                    CancelCompare();
                }
            }

            // Read after population because HasNoLogicalChanges depends on ChangesCount and
            // HasConflicts, which the Populate methods set.
            NoChangesMessage = HasNoLogicalChanges ? Localization.ViewModel_NoLogicalChangesDetected : Localization.ViewModel_NoChangesDetected;

            // Highlights every difference in Changes and Conflicts, independent of the current
            // selection.
            HighlightAll();

            AnalyticsMonitor.TrackFeatureStop("PCB.CollaborativeEditing", "Compare");
        }

        /// <summary>
        /// A specific revision hides both the message and the button. Otherwise update-from-server
        /// takes priority over save-to-server, and merge is the fallback. The update button appears
        /// only when merging is not possible and the repository is out of date.
        /// </summary>
        private void UpdateButtonsStates(string revision)
        {
            if (!string.IsNullOrEmpty(revision))
            {
                IsMessageVisible = false;
                IsMainButtonVisible = false;
                return;
            }

            if (ShowUpdateButton)
            {
                IsMessageVisible = true;
                MessageText = Localization.ViewModel_UpdateProjectMessage;

                MainButtonCommand = UpdateFromServerCommand;
                MainButtonText = Localization.ViewModel_UpdateFromServer;
                IsMainButtonVisible = true;
            }
            else if (ShowSaveToServerButton)
            {
                IsMessageVisible = true;
                MessageText = Localization.ViewModel_ReviewLocalChanges;

                MainButtonCommand = SaveToServerCommand;
                MainButtonText = Localization.ViewModel_SaveToServer;
                IsMainButtonVisible = true;
            }
            else
            {
                IsMessageVisible = false;

                MainButtonCommand = MergeCommand;
                MainButtonText = Localization.ViewModel_Merge;
                IsMainButtonVisible = true;
            }
        }

        /// <summary>
        /// Applies one action to every conflict group at once, then refreshes the summary label and
        /// the bound status properties.
        /// </summary>
        private void ExecuteChangeResolveConflictActionCommand(ResolveConflictAction actionArg)
        {
            foreach (var conflictsGroup in Conflicts)
            {
                conflictsGroup.ResolveAction = actionArg;
            }

            // None counts zero resolved, and any other action counts all of them; for example, 5
            // conflicts set to Mine gives ResolvedCount 5, so HasUnresolvedConflicts turns false.
            ResolvedCount = (actionArg == ResolveConflictAction.None) ? 0 : ConflictsCount;
            CurrentResolveAction = ResolveConflictActionToString(actionArg);

            UpdateStatus();
        }

        /// <summary>
        /// Any value not listed, including Combine, falls to the None label.
        /// </summary>
        private string ResolveConflictActionToString(ResolveConflictAction resolveAction)
        {
            switch (resolveAction)
            {
                case ResolveConflictAction.Theirs:
                    return Localization.DataModel_Theirs;
                case ResolveConflictAction.Mine:
                    return Localization.DataModel_Mine;
                case ResolveConflictAction.Custom:
                    return Localization.DataModel_Custom;
                default:
                    return Localization.DataModel_None;
            }
        }

        /// <summary>
        /// Drops both results and the compare flags, asks the repository to cancel, then navigates
        /// by priority: local changes to save, then a local conflict, then conflict prevention,
        /// else back to ReadyToCompare with the last cached revision. All resets happen before the
        /// first await.
        /// </summary>
        private async void CancelCompare()
        {
            HasBeenCompared = false;
            IsRefreshAvailable = false;
            remoteCompareResult = null;
            localCompareResult = null;

            repository.CancelCompare();

            // The as-cast gives null when the cached object is not a RevisionInfo, and that null
            // is passed on in the state parameters.
            var lastRevision = repository.GetLastRevisionInfoFromCache() as RevisionInfo;

            if (ShowSaveToServerButton)
            {
                await parentViewModel.MoveToStateAsync(ViewKind.LocalChanges, null);
            }
            else if (repository.IsLocalConflict())
            {
                await parentViewModel.MoveToStateAsync(ViewKind.ConflictDetected, new RevisionStateParameters(lastRevision));
            }
            else if (repository.IsConflictPrevention())
            {
                await parentViewModel.MoveToStateAsync(ViewKind.ConflictPrevention, new RevisionStateParameters(lastRevision));
            }
            else
            {
                await parentViewModel.MoveToStateAsync(ViewKind.ReadyToCompare, new CompareStateParameters(lastRevision));
            }
        }

        /// <summary>
        /// Applies the held comparison to the board. The conflict-prevention dialog stays off for
        /// the whole operation, and its earlier setting is restored in finally. Each conflict's
        /// chosen action is first pushed onto its conflicting change; conflicts left on None or
        /// Custom are not touched by this switch.
        /// </summary>
        private async void ExecuteMergeCommand()
        {
            var applyResult = false;
            //temporary disabled ConflictPreventionDialog dialog
            var oldConflictPreventValue = WorkspaceHelper.IsConflictPreventionDialogEnabled();
            try
            {
                // Turned off before any board change; oldConflictPreventValue, captured above, is
                // what finally restores.
                WorkspaceHelper.EnableConflictPreventionDialog(false);
                IsRefreshAvailable = false;
                // coercion of the actions of resolving conflicts
                foreach (var conflict in Conflicts.SelectMany(group => group.Conflicts))
                {
                    switch (conflict.ResolveAction)
                    {
                        case ResolveConflictAction.Mine:
                            conflict.ConflictingChange.ResolveUsingMine();
                            break;
                        case ResolveConflictAction.Theirs:
                            conflict.ConflictingChange.ResolveUsingTheirs();
                            break;
                        case ResolveConflictAction.Combine:
                            conflict.ResolveCombineAction();
                            break;
                    }
                }

                AnalyticsMonitor.TrackFeatureStart("PCB.CollaborativeEditing", "Merge");

                // With no logical changes nothing is applied. The document is only marked merged
                // against the remote revision, or null when no three-way result is held, and
                // finally still runs with applyResult false, so 0 changes are reported.
                if (HasNoLogicalChanges)
                {
                    repository.SetActiveDocumentMergedStatus(remoteCompareResult?.RevisionInfo);
                    remoteCompareResult = null;
                    return;
                }

                var processModel = new ProcessModel(
                                            Localization.ViewModel_Merging,
                                            Localization.ViewModel_CanTakeTime,
                                            null, true, false, 190d, 100d);

                // Awaited so the process view is in place before the apply starts.
                await parentViewModel.MoveToStateAsync(ViewKind.Process, new ProcessStateParameters(processModel));

                // A three-way result takes priority; when one is held, localCompareResult is not
                // applied.
                if (remoteCompareResult != null)
                {
                    // Conflicts are written to Conflicts.json only when history saving is on and
                    // the folder already exists, and before ResolveConflicts runs.
                    if (WorkspaceHelper.DoSaveCompareHistory() && Directory.Exists(repository.HistorySaveFolder))
                    {
                        WorkspaceHelper.DebugSaveConflicts(
                            remoteCompareResult.Conflicts, repository.HistorySaveFolder, "Conflicts.json");
                    }

                    remoteCompareResult.Comparer.ResolveConflicts();

                    // A remote result is applied through the remote path together with its
                    // revision info; a local three-way result is applied locally, like a two-way
                    // one.
                    if (remoteCompareResult.IsRemote)
                    {
                        applyResult = repository.ApplyChangesToBoardRemote(
                                                            remoteCompareResult.Changes.GetDifferences(),
                                                            remoteCompareResult.RevisionInfo);

                        if (WorkspaceHelper.DoSaveCompareHistory() && Directory.Exists(repository.HistorySaveFolder))
                        {
                            WorkspaceHelper.SavePcbBoardInFolder(
                                PcbHelper.GetActivePCBDocument()?.GetIBoard(), repository.HistorySaveFolder, "Merged");
                        }
                    }
                    else
                    {
                        applyResult = repository.ApplyChangesToBoardLocally(remoteCompareResult.Changes.GetDifferences());
                    }

                    remoteCompareResult = null;
                    return;
                }

                // Reached only when no three-way result is held.
                applyResult = repository.ApplyChangesToBoardLocally(localCompareResult.Changes.GetDifferences());
                localCompareResult = null;
            }
            finally
            {
                // finally runs on every exit, including both early returns, so the panel always
                // ends in MergedLocally and requires a fresh compare.
                hasBeenCompared = false;

                // Counts changes only when the apply succeeded; for example, groups holding 4 and
                // 6 changes give 10, and a failed apply gives 0. changes is the backing field of
                // Changes.
                var changesResolved = applyResult
                    ? changes.Aggregate(0, (current, item) => current + item.ChangesCount)
                    : 0;

                var applyHistory = repository.GetLastApplyHistory();
                // Messages from history entries that were not applied and carry result code
                // NotApplicable; null when the repository returns no history.
                var errorMessages = applyHistory?
                    .Where(i => !i.WasApplied && i.ResultCode == "NotApplicable")
                    .Select(i => i.ErrorMessage).ToList();

                await parentViewModel.MoveToStateAsync(ViewKind.MergedLocally, new MergedLocallyStateParameters(changesResolved));

                // The dialog setting is restored on a worker thread through Task.Run, and the call
                // is awaited before the message panel is filled.
                await RestoreConflictPreventionDialog(oldConflictPreventValue);

                WorkspaceHelper.FillMessagePanel(errorMessages, showMessagePanel: false);
                AnalyticsMonitor.TrackFeatureStop("PCB.CollaborativeEditing", "Merge");
            }
        }

        private async Task RestoreConflictPreventionDialog(bool isEnabled)
        {
            await Task.Run(() => WorkspaceHelper.EnableConflictPreventionDialog(isEnabled));
        }

        /// <summary>
        /// Merge is always allowed when there are no logical changes. Otherwise the repository must
        /// permit merging, every conflict must be resolved when conflicts exist, and without
        /// conflicts at least one change is required.
        /// </summary>
        private bool CanExecuteMergeCommand()
        {
            if (HasNoLogicalChanges)
                return true;

            if (!CanExecuteMerge)
                return false;

            if (HasConflicts)
                return !HasUnresolvedConflicts;

            if (!HasChanges)
                return false;

            return true;
        }

        /// <summary>
        /// Restarts the compare through ReadyToCompare with Force set: local mode when there are
        /// local changes to save, latest otherwise.
        /// </summary>
        private void ExecuteRefreshComparisonCommand()
        {
            AnalyticsMonitor.TrackFeature("PCB.CollaborativeEditing", "CompareEntryPoint.CompareMergePanel");

            var mode = ShowSaveToServerButton ? CompareMode.Local : CompareMode.Latest;
            parentViewModel.MoveToState(ViewKind.ReadyToCompare, new CompareStateParameters(mode, true));
            IsRefreshAvailable = false;
        }

        /// <summary>
        /// Only events for the repository's board path count, compared case-insensitively. The
        /// order of checks matters: a compare clears the banner, a local edit always offers
        /// refresh, an up-to-date or merging repository clears it, and only a new remote revision
        /// on an out-of-date repository offers a remote refresh. In any other case the banner is
        /// left as it was.
        /// </summary>
        public void UpdateRefreshStatus(
                        string documentPath,
                        bool localModification,
                        bool fromCompare)
        {
            if (string.IsNullOrEmpty(documentPath) ||
                !documentPath.Equals(repository.GetBoardPath(), StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            if (fromCompare)
            {
                IsRefreshAvailable = false;
                RefreshStatus = string.Empty;
                return;
            }

            if (localModification)
            {
                IsRefreshAvailable = true;
                RefreshStatus = Localization.ViewModel_RefreshLocalUpdated;
                return;
            }

            if (repository.IsUpToDate() || repository.IsInMergeProcess())
            {
                IsRefreshAvailable = false;
                RefreshStatus = string.Empty;
                return;
            }

            if (repository.IsOutOfDate() && repository.IsNewRemoteRevision())
            {
                IsRefreshAvailable = true;
                RefreshStatus = Localization.ViewModel_RefreshRemoteUpdated;
            }
        }

        /// <summary>
        /// Raises notifications for the derived properties; call it after counts or HasConflicts
        /// change so that bindings to these names refresh.
        /// </summary>
        private void UpdateStatus()
        {
            RaisePropertyChanged("HasChanges");
            RaisePropertyChanged("HasUnresolvedConflicts");
            RaisePropertyChanged("ConflictsStatus");
            RaisePropertyChanged("CompareStatus");
        }

        /// <summary>
        /// Copies the sender's action to every selected group, or to every selected conflict, then
        /// recomputes the summary and sends the full conflict state to the repository. The
        /// flattened list is built before the copy, but it holds the same view models, so later
        /// checks see the new actions.
        /// </summary>
        private void HandleResolveActionChangedMessage(Messages.ResolveActionChangedMessage message)
        {
            var conflicts = Conflicts.SelectMany(group => group.Conflicts).ToList();

            if (message.Sender is ConflictsGroupViewModel senderGroup)
            {
                foreach (var conflictingGroup in Conflicts.Where(group => group.IsSelected))
                {
                    conflictingGroup.ResolveAction = senderGroup.ResolveAction;
                }
            }

            if (message.Sender is ConflictViewModel senderConflict)
            {
                foreach (var currentConflict in conflicts.Where(currentConflict => currentConflict.IsSelected))
                {
                    currentConflict.SetResolveAction(senderConflict.ResolveAction.GetValueOrDefault());
                }
            }

            // The label is Mine or Theirs when every conflict has that action, None when none has
            // an action, and Custom for any mix. For an empty list All returns true, so the label
            // is Mine.
            var itemResolveAction = conflicts.All(conflict => conflict.ResolveAction == ResolveConflictAction.Mine)
                ? ResolveConflictAction.Mine
                : conflicts.All(conflict => conflict.ResolveAction == ResolveConflictAction.Theirs)
                ? ResolveConflictAction.Theirs
                : conflicts.All(conflict => conflict.ResolveAction == ResolveConflictAction.None)
                ? ResolveConflictAction.None
                : ResolveConflictAction.Custom;

            CurrentResolveAction = ResolveConflictActionToString(itemResolveAction);
            ResolvedCount = conflicts.Count(conflict => conflict.IsResolved);
            UpdateStatus();

            repository.SetConflictStateList(conflicts);

            HighlightSelection();
        }

        /// <summary>
        /// unions info from root Difference item and creates map between indes and its string name.
        /// </summary>
        private Dictionary<int, string> ParseUnions(RT_Comparison.Interfaces.ICMP_ObjectDifference rootDifference)
        {
            // Keys are the union indexes that GetUnionIndex returns per change; an empty map means
            // no union sub-groups are created.
            if (DiffHelper.GetBoardMetadata(rootDifference, out var boardMetadata))
            {
                return boardMetadata.Unions.TryToDictionary(u => u.UnionIndex, u => u.Name);
            }

            return new Dictionary<int, string>();
        }

        /// <summary>
        /// Populates changes items from Differences item
        /// </summary>
        private void PopulateDifferenceItems(RT_Comparison.Interfaces.ICMP_ObjectDifference rootDifference)
        {
            // Builds category groups, optional union sub-groups and copper net nodes from every
            // difference under the root. Sorted categories then go into Changes and are appended
            // to CompareDataSource between two stub rows. CompareDataSource itself is not cleared
            // here; OnMove clears it first.
            CurrentItems.Clear();
            Changes.Clear();

            // Each map holds one node per net name, per category name and per category-union key,
            // for this run only.
            var copperMap = new Dictionary<string, ChangeViewModel>();
            var categoryMap = new Dictionary<string, ChangesGroupViewModel>();
            var unionMap = new Dictionary<string, ChangesGroupViewModel>();

            var unions = ParseUnions(rootDifference);
            foreach (var change in rootDifference.EnumerateObjectDifferences().ToList())
            {
                if (ChangesKindHelper.NeedSkipChange(change))
                {
                    continue;
                }

                var categoryName = ObjectNameHelper.GetGroupName(change);
                if (!categoryMap.TryGetValue(categoryName, out var changesGroup))
                {
                    changesGroup = new ChangesGroupViewModel(categoryName);
                    categoryMap.Add(categoryName, changesGroup);
                }

                ChangesGroupViewModel unionViewModel = null;
                var unionIndex = change.GetUnionIndex();
                // Example: a change in category X with union index 2 uses key X-2, so equal
                // indexes in different categories stay apart.
                var key = $"{categoryName}-{unionIndex}";
                // A union node is made only for non-copper changes whose index is positive, known
                // to the metadata and not yet mapped. When the key already exists, TryGetValue
                // writes the existing node into unionViewModel and the change joins it. An index
                // missing from the metadata leaves the variable null, and the change goes to the
                // category itself.
                if (categoryName != Localization.DataModel_Copper
                    && unionIndex > 0
                    && !unionMap.TryGetValue(key, out unionViewModel)
                    && unions.TryGetValue(unionIndex, out var unionName))
                {
                    unionViewModel = new ChangesGroupViewModel(unionName);
                    unionMap.Add(key, unionViewModel);
                    changesGroup.Changes.Add(unionViewModel);
                }

                // Copper items are combined because there could be a lot of nets, and it is inefficient to display this
                // as a single tree item
                if (categoryName == Localization.DataModel_Copper)
                {
                    AddCopperDifference(change, changesGroup, copperMap);
                }
                else
                {
                    var parent = unionViewModel ?? changesGroup;

                    // The first 3000 entries of a parent are separate rows. From the next change
                    // on, a single trailing TooManyObjects node is created once and every further
                    // change is added to it.
                    if (parent.Changes.Count >= maxObjectDiffsToDisplay)
                    {
                        var lastTooManyChanges = parent.Changes.Last();
                        if (lastTooManyChanges.Kind != ViewModelKind.TooManyObjects)
                        {
                            lastTooManyChanges = new TooManyChangesViewModel(
                                                                    Localization.ViewModel_TooManyObjects,
                                                                    ViewModelKind.TooManyObjects);
                            parent.Changes.Add(lastTooManyChanges);
                        }

                        (lastTooManyChanges as TooManyChangesViewModel)?.AddDiff(change);

                        continue;
                    }

                    // Clearance matrix changes get their own view model; all other changes become
                    // plain object rows.
                    if (change.IsClearanceMatrix())
                    {
                        parent.Changes.Add(new ClearanceChangesViewModel(change));
                        continue;
                    }

                    parent.Changes.Add(new ChangeViewModel(change, ViewModelKind.Object));
                }
            }

            var stringList = new List<string>();

            // Notifications on Changes are suppressed while categories are added in the order set
            // by ChangesGroupComparer, each sorting its children first.
            using (Changes.DeclareSuppressChangeEventsBlock())
            {
                var comparer = new ChangesGroupComparer();
                foreach (var categoryItem in categoryMap.Values.OrderBy(x => x.Name, comparer))
                {
                    categoryItem.SortChanges();
                    Changes.Add(categoryItem);

                    AnalyticsMonitor.TrackFeatureInt("PCB.CollaborativeEditing", "Changes." + categoryItem.Name, categoryItem.Changes.Count);
                    stringList.Add($"{categoryItem.Name}={categoryItem.Changes.Count}");
                }
            }

            // The tree order is the commit info stub, then the categories, then the show-state
            // stub; PopulateConflictItems appends its rows after these.
            CompareDataSource.Add(new CommitInfoTreeStubViewModel(this));
            CompareDataSource.AddRange(Changes);
            CompareDataSource.Add(new ShowStatePanelTreeStubViewModel(this));

            // Sums each category's ChangesCount, so nested nodes contribute through their group's
            // own count rather than through row numbers.
            ChangesCount = Changes.Aggregate(0, (current, item) => current + item.ChangesCount);
            AnalyticsMonitor.TrackFeatureInt("PCB.CollaborativeEditing", "Changes.All", ChangesCount);
            AnalyticsMonitor.TrackFeature("PCB.CollaborativeEditing", "ChangesList=" + string.Join(",", stringList));

            UpdateStatus();
        }

        /// <summary>
        /// Add Copper diff item
        /// </summary>
        private void AddCopperDifference(
            RT_Comparison.Interfaces.ICMP_ObjectDifference change, ChangesGroupViewModel group, Dictionary<string, ChangeViewModel> copperMap)
        {
            // One Net node per net name is created on first use and added to the copper category.
            // A connection object becomes a child node holding its sub-differences; any other
            // copper change is added directly to the net node.
            var netName = ObjectNameHelper.GetNetName(change);
            if (!copperMap.TryGetValue(netName, out var parentChange))
            {
                parentChange = new ChangeViewModel(netName, ViewModelKind.Net);
                copperMap.Add(netName, parentChange);
                group.Changes.Add(parentChange);
            }

            if (DiffHelper.IsConnectionObject(change))
            {
                var child = new ChangeViewModel(change, ViewModelKind.Connection);

                foreach (var item in change.EnumerateObjectDifferences())
                {
                    child.AddDiff(item);
                }

                parentChange.Changes.Add(child);
            }
            else
            {
                parentChange.AddDiff(change);
            }
        }

        /// <summary>
        /// Populates conflicts items from ConflictList item
        /// </summary>
        private void PopulateConflictItems(RT_Comparison.Interfaces.ICMP_ConflictingChangeList rootConflicts)
        {
            // Groups conflicts by the group name of their theirs side, sorts the groups, then
            // sorts each group's conflicts by name. Resolution state is reset to none, so earlier
            // choices are dropped.
            Conflicts.Clear();

            var groupMap = new Dictionary<string, ConflictsGroupViewModel>();

            foreach (var change in GetConflictChanges(rootConflicts))
            {
                var theirs = change.GetTheirs();

                var groupName = ObjectNameHelper.GetGroupName(theirs);
                if (!groupMap.TryGetValue(groupName, out var conflictsGroup))
                {
                    conflictsGroup = new ConflictsGroupViewModel(groupName, messenger) { IsExpanded = true };

                    groupMap.Add(groupName, conflictsGroup);
                }

                if (theirs.IsClearanceMatrix() || theirs.IsClearanceMatrixItem())
                {
                    conflictsGroup.AddConflict(new ClearanceConflictViewModel(messenger, change));
                }
                else
                {
                    conflictsGroup.AddConflict(new ConflictViewModel(
                        ObjectNameHelper.GetItemName(theirs), messenger, change, ViewModelKind.Object));
                }
            }

            var stringList = new List<string>();

            using (Conflicts.DeclareSuppressChangeEventsBlock())
            {
                var comparer = new ChangesGroupComparer();
                foreach (var groupItem in groupMap.Values.OrderBy(x => x.Name, comparer))
                {
                    using (groupItem.Conflicts.DeclareSuppressChangeEventsBlock())
                    {
                        // Sorting is done by clearing the group and re-adding its conflicts in
                        // name order inside a suppressed block.
                        var items = groupItem.Conflicts.OrderBy(x => x.Name).ToList();
                        groupItem.Conflicts.Clear();
                        groupItem.AddConflicts(items);
                    }
                    Conflicts.Add(groupItem);

                    AnalyticsMonitor.TrackFeatureInt("PCB.CollaborativeEditing", "Conflicts." + groupItem.Name, groupItem.Conflicts.Count);
                    stringList.Add($"{groupItem.Name}={groupItem.Conflicts.Count}");
                }
            }

            // The status stub, a spacer row and the groups are added only when at least one
            // conflict exists.
            if (Conflicts.Any())
            {
                CompareDataSource.Add(new ConflictStatusTreeStubViewModel(this));
                CompareDataSource.Add(new EmptyTreeStubViewModel());
                CompareDataSource.AddRange(Conflicts);
            }

            ConflictsCount = Conflicts.Aggregate(0, (current, item) => current + item.Conflicts.Count);
            AnalyticsMonitor.TrackFeatureInt("PCB.CollaborativeEditing", "Conflicts.All", ConflictsCount);
            AnalyticsMonitor.TrackFeature("PCB.CollaborativeEditing", "ConflictsList=" + string.Join(",", stringList));

            // With 0 conflicts, HasConflicts is false and merge availability depends on changes
            // alone.
            HasConflicts = ConflictsCount > 0;
            ResolvedCount = 0;
            CurrentResolveAction = ResolveConflictActionToString(ResolveConflictAction.None);
            UpdateStatus();
        }

        private IList<RT_Comparison.Interfaces.ICMP_ConflictingChange> GetConflictChanges(RT_Comparison.Interfaces.ICMP_ConflictingChangeList rootConflict)
        {
            var output = new List<RT_Comparison.Interfaces.ICMP_ConflictingChange>();
            // The count is read once from GetCount, and items are copied by index into a new list.
            for (int i = 0, count = rootConflict.GetCount(); i < count; i++)
            {
                output.Add(rootConflict.Get(i));
            }

            return output;
        }

        /// <summary>
        /// Only physical or connection differences are returned for highlighting. Anything else,
        /// and null, yields null, which the callers replace with an empty sequence.
        /// </summary>
        private RT_Comparison.Interfaces.ICMP_ObjectDifference[] DifferenceToArray(RT_Comparison.Interfaces.ICMP_ObjectDifference difference)
        {
            if (difference is null)
                return null;

            if (ChangesKindHelper.IsPhysicalObject(difference) || DiffHelper.IsConnectionObject(difference))
            {
                return new[] { difference };
            }

            return null;
        }

        private RT_Comparison.Interfaces.ICMP_ObjectDifference[] GetObjectDifferencesFromGroup<T>(IList<T> collection) where T : BaseChangeViewModel
        {
            var diffArray = collection.SelectMany(t => GetObjectDifferences(t) ?? Enumerable.Empty<RT_Comparison.Interfaces.ICMP_ObjectDifference>()).ToArray();
            // Returns null rather than an empty array when no child yielded a difference.
            return diffArray.IsNullOrEmpty() ? null : diffArray;
        }

        private RT_Comparison.Interfaces.ICMP_ObjectDifference[] GetObjectDifferences(BaseChangeViewModel baseChangeViewModel)
        {
            // Dispatches on the runtime type: change rows return their own differences, groups
            // recurse into their children, conflicts return one highlightable difference, and
            // parameter rows defer to their parent. Other non-null types, and parameter rows with
            // any other parent, return null. A null argument matches no case and yields every
            // difference in Changes.
            switch (baseChangeViewModel)
            {
                case ChangeViewModel changeViewModel:
                    return changeViewModel.GetObjectDifferences();
                case ChangesGroupViewModel changesGroupViewModel:
                    return GetObjectDifferencesFromGroup(changesGroupViewModel.Changes);
                case ConflictViewModel conflictViewModel:
                    return DifferenceToArray(conflictViewModel.GetObjectDifference());
                case ConflictsGroupViewModel conflictsGroupViewModel:
                    return GetObjectDifferencesFromGroup(conflictsGroupViewModel.Conflicts);
                case ChangeParametersViewModel parametersViewModel:
                    switch (parametersViewModel.Parent)
                    {
                        case ChangeViewModel changeViewModel:
                            return changeViewModel.GetObjectDifferences();
                        case ConflictViewModel conflictViewModel:
                            return DifferenceToArray(conflictViewModel.GetObjectDifference());
                    }
                    break;
            }

            if (!(baseChangeViewModel is null))
                return null;

            return GetObjectDifferencesFromGroup(Changes);
        }

        private void UpdateFromServer()
        {
            repository.UpdateFromServer();
        }

        private bool CanUpdateFromServer()
        {
            // Update and save are both unavailable when the workspace connection type is Custom.
            return repository.ActiveWorkspaceConnectionType != Interfaces.Workspace.WorkspaceConnectionType.Custom;
        }

        private void SaveToServer()
        {
            repository.SaveToServer();
        }

        private bool CanSaveToServer()
        {
            return repository.ActiveWorkspaceConnectionType != Interfaces.Workspace.WorkspaceConnectionType.Custom;
        }

        private void CleanupCompareDataSource()
        {
            CompareDataSource.Clear();
        }
    }
}
