/*
 * Drives a dialog that pairs source objects of harness projects with target objects of a
 * multi-board document. Pairs are made automatically by designator and/or comment, or manually
 * from the current selection, and can be removed again. The constructor builds one project view
 * model per harness project in the container and keeps only the unprocessed ones. It copies the
 * selected project's source, target and match lists into local observable collections, which
 * sorted and filtered collection views expose. Each match or unmatch edits both the local list and
 * the selected project's list, then reselects the first visible items and raises change
 * notifications. The used flags in the ECO state manager are shared state: IsMatch sets them and
 * UnmatchItem clears them.
 */
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Common.Extensions;
using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.Entities;
using Melnotro.WSM.Dialogs.ManualLinkDialog.Enums;
using Melnotro.WSM.Dialogs.ManualLinkDialog.Views;
using Melnotro.WSM.Dialogs.Properties;
using RT_SystemDesign.ECO;
using RT_Workspace;
using System.Text.RegularExpressions;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

public class MbsHarManualLinkDialogViewModel : NotifyPropertyChangedBase, IManualLinkDialog
{
	private MbsHarMatchObjectViewModel selectedMatchedItem;
	private MbsHarLinkObjectViewModel selectedSourceItem;
	private MbsHarLinkObjectViewModel selectedTargetItem;
    private bool isByComment;
    private MbsHarProjectViewModel selectedHarnessProject;
    /// <summary>
    /// Splits a designator into a text prefix and its trailing digits. The lazy prefix leaves every
    /// trailing digit to the number, so "R12" gives prefix "R" and number 12, while "J1A" does not
    /// match at all.
    /// </summary>
    private readonly Regex regex = new Regex(@"^(?<prefix>.*?)(?<number>\d+)$");
	/// <summary>
	/// Designator matching is on by default, so Match By is enabled as soon as the dialog opens.
	/// </summary>
	private bool isByDesignator = true;
	/// <summary>
	/// These four collections mirror the selected project's lists, and the collection views are
	/// built over them. Every edit must also be made on SelectedHarnessProject, or switching
	/// projects would reload stale data.
	/// </summary>
	private ObservableCollectionEx<MbsHarLinkObjectViewModel> sourceObjectsList = new();
	private ObservableCollectionEx<MbsHarLinkObjectViewModel> targetObjectsList = new();
	private ObservableCollectionEx<MbsHarMatchObjectViewModel> matchPairsList = new();
	private ObservableCollectionEx<MbsHarProjectViewModel> projectList = new();

    private readonly IMatchedComponentsContainer matchedComponentsContainer;
    private readonly IECOObjectStateManager ecoObjectStateManager;
	/// <summary>
	/// A mask of "*" lets every item through the filter.
	/// </summary>
	private string sourceMask = "*";
	private string targetMask = "*";

	public MbsHarManualLinkDialogViewModel(
		IMatchedComponentsContainer matchedComponentsContainer, 
		IECOObjectStateManager ecoObjectStateManager)
	{
        this.matchedComponentsContainer = matchedComponentsContainer;
		this.ecoObjectStateManager = ecoObjectStateManager;

        // Projects are first collected here so that processed ones can be dropped before they
        // reach the bound list.
        var fillerProjectList = new ObservableCollectionEx<MbsHarProjectViewModel>();

        // The count is read again on every pass. A null container yields zero projects.
        for (int i = 0;
            i < (matchedComponentsContainer?.Get_HarnessProjectsCount() ?? 0);
            i++)
        {
            fillerProjectList.Add(new MbsHarProjectViewModel(
                matchedComponentsContainer?.Get_HarnessProjectName(i),
                matchedComponentsContainer?.Get_ListPair(i) as IListPair,
                matchedComponentsContainer?.Get_HarnessDesignators(i)
                ));
        }

        // If every project is already processed, the list stays empty and selectedHarnessProject
        // is null, so RecreateCollections returns without filling anything.
        projectList.AddRange(fillerProjectList.Where(project => !project.IsProcessed));

		selectedHarnessProject = projectList.FirstOrDefault();

        RecreateCollections();

        // The views are created only after RecreateCollections has filled the lists. Each view
        // sorts its items by their SortKey property, and the source and target views also filter
        // by mask.
        MatchCollectionView = CollectionViewSource.GetDefaultView(matchPairsList);
        MatchCollectionView.SortDescriptions.Add(new SortDescription("SortKey", ListSortDirection.Ascending));
        SourceCollectionView = CollectionViewSource.GetDefaultView(sourceObjectsList);
        SourceCollectionView.Filter = SourceFilter;
        SourceCollectionView.SortDescriptions.Add(new SortDescription("SortKey", ListSortDirection.Ascending));
        TargetCollectionView = CollectionViewSource.GetDefaultView(targetObjectsList);
        TargetCollectionView.Filter = TargetFilter;
        TargetCollectionView.SortDescriptions.Add(new SortDescription("SortKey", ListSortDirection.Ascending));

        // Selection is taken from the views so that it follows sort order and the masks.
        SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
        SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
        SelectedMatchedItem = MatchCollectionView.OfType<MbsHarMatchObjectViewModel>().FirstOrDefault();

        // Seeded with the single selected source, so SelectedSourceItems.Count is 1 and
        // MatchSelectedAction takes the single-selection path until the bound selection replaces
        // it.
        SelectedSourceItems = new ObservableCollectionEx<MbsHarLinkObjectViewModel>(
            new List<MbsHarLinkObjectViewModel>(1)
            {
                SelectedSourceItem
            }
        );


        MatchByCommand = new SimpleCommand(MatchByAction);
        PerformUpdateCommand = new SimpleCommand(PerformUpdateAction);
        UnMatchAllCommand = new SimpleCommand(UnMatchAllAction);
        MatchSelectedCommand = new SimpleCommand(MatchSelectedAction);
        UnMatchSelectedCommand = new SimpleCommand(UnMatchSelectedAction);
	}

    /// <summary>
    /// Changing the matched selection re-evaluates whether the unmatch buttons are enabled.
    /// </summary>
    public MbsHarMatchObjectViewModel SelectedMatchedItem
    {
        get => selectedMatchedItem;
        set
        {
            Set(ref selectedMatchedItem, value, nameof(SelectedMatchedItem));
            RaisePropertyChanged(nameof(CanUnMatch));
            RaisePropertyChanged(nameof(CanUnMatchAll));
        }
    }

    /// <summary>
    /// Both source and target selection feed CanMatch, so each setter notifies it.
    /// </summary>
    public MbsHarLinkObjectViewModel SelectedSourceItem
    {
        get => selectedSourceItem;
        set
        {
            Set(ref selectedSourceItem, value, nameof(SelectedSourceItem));
            RaisePropertyChanged(nameof(CanMatch));
        }
    }

    public ObservableCollectionEx<MbsHarLinkObjectViewModel> SelectedSourceItems { get; set; }

    public MbsHarLinkObjectViewModel SelectedTargetItem
    {
        get => selectedTargetItem;
        set
        {
            Set(ref selectedTargetItem, value, nameof(SelectedTargetItem));
            RaisePropertyChanged(nameof(CanMatch));
        }
    }

    /// <summary>
    /// The new value is stored without comparing it to the old one. The lists are always reloaded
    /// from that project and the views refreshed. The header and status notifications are raised
    /// before the reload.
    /// </summary>
    public MbsHarProjectViewModel SelectedHarnessProject
    {
        get => selectedHarnessProject;
        set
        {
            this.selectedHarnessProject = value;
            RaisePropertyChanged(nameof(SourceHeader));
            RaisePropertyChanged(nameof(SourceMatchedHeader));
            RaisePropertyChanged(nameof(SelectedHarnessProject));
            RaisePropertyChanged(nameof(ProcessedStatus));
            RecreateCollections();
            RefreshCollections();
        }
    }

    public string ProcessedStatus => GetProcessedStatus();
    /// <summary>
    /// The "is true" test turns a null list into false.
    /// </summary>
    public bool IsAllProcessed => projectList?.All(project => project.IsProcessed) is true;

    public ObservableCollectionEx<MbsHarProjectViewModel> HarnessProjects => projectList;
    public ICommand MatchByCommand { get; }
    public ICommand PerformUpdateCommand { get; }
    public ICommand UnMatchAllCommand { get; }
    public ICommand MatchSelectedCommand { get; }
    public ICommand UnMatchSelectedCommand { get; }
    public ICollectionView SourceCollectionView { get; }
    public ICollectionView TargetCollectionView { get; }
    public ICollectionView MatchCollectionView { get; }
    public event EventHandler? Updated;

    public string SourceDocumentKind => "HarnessDrawing";
    public string TargetDocumentKind => "MultiBoardDrawing";

	/// <summary>
	/// Like SourceHeader, TargetHeader formats with the unmatched-source resource, but it inserts
	/// the multi-board document name instead of the project name.
	/// </summary>
	public string SourceHeader => string.Format(Resources.ManualLinkDialog_UnMatchedSourceHeader, 
        selectedHarnessProject.HarnessProjectName);
	public string TargetHeader => string.Format(Resources.ManualLinkDialog_UnMatchedSourceHeader, 
        matchedComponentsContainer.Get_MbsDocument());
	public string SourceMatchedHeader => string.Format(Resources.ManualLinkDialog_MatchedDocumentComponents, 
        SelectedHarnessProject.HarnessProjectName);
	public string TargetMatchedHeader => string.Format(Resources.ManualLinkDialog_MatchedDocumentComponents, 
        matchedComponentsContainer.Get_MbsDocument());
	public string Title => string.Format(Resources.MbsHarManualLinkDialog_Title, matchedComponentsContainer.Get_MbsDocument());

    /// <summary>
    /// Unmatching needs at least one pair and a selected pair.
    /// </summary>
    public bool CanUnMatch => matchPairsList.Any() && SelectedMatchedItem is not null;
    public bool CanUnMatchAll => matchPairsList.Any();
    public bool IsSingleHarnessProject => HarnessProjects.Count == 1;
	/// <summary>
	/// Checked against the views rather than the raw lists, so a mask that hides every source or
	/// target disables matching even when items exist.
	/// </summary>
	public bool CanMatch => SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().Any() && TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().Any()
	                                                                                      && SelectedSourceItem is not null
	                                                                                      && SelectedTargetItem is not null;
    /// <summary>
    /// Refreshing the view re-runs SourceFilter on every item. CanMatch and CanUnMatch are raised
    /// because the visible items have changed.
    /// </summary>
    public string SourceMask
	{
		get => sourceMask;
		set
		{
			if (sourceMask.Equals(value))
				return;

			sourceMask = value;
			SourceCollectionView.Refresh();

			RaisePropertyChanged(nameof(CanMatch));
			RaisePropertyChanged(nameof(CanUnMatch));
		}
	}

	public string TargetMask
	{
		get => targetMask;
		set
		{
			if (targetMask.Equals(value))
				return;

			targetMask = value;
			TargetCollectionView.Refresh();

			RaisePropertyChanged(nameof(CanMatch));
			RaisePropertyChanged(nameof(CanUnMatch));
		}
	}

	/// <summary>
	/// Turning off both this and IsByComment disables Match By through IsMatchByEnabled.
	/// </summary>
	public bool IsByDesignator
	{
		get => isByDesignator;
		set
		{
			if (isByDesignator == value)
				return;

			isByDesignator = value;
			RaisePropertyChanged(nameof(IsByDesignator));
			RaisePropertyChanged(nameof(IsMatchByEnabled));
		}
	}

	public bool IsByComment
	{
		get => isByComment;
		set
		{
			if (isByComment == value)
				return;

			isByComment = value;
			RaisePropertyChanged(nameof(IsByComment));
			RaisePropertyChanged(nameof(IsMatchByEnabled));
		}
	}

	public bool IsMatchByEnabled => IsByDesignator || IsByComment;

	/// <summary>
	/// Public entry point that runs the same checks as MatchSelectedCommand.
	/// </summary>
	public void TryMatch()
	{
		MatchSelectedAction();
	}

	public void TryUnMatch()
	{
		UnMatchSelectedAction();
	}

	/// <summary>
	/// Returns true unless the user declines a confirmation. All pairs currently shown in the match
	/// list are flattened into one list. Then each project's list pair is walked, and the
	/// confirmation is shown if any stored pair has a reference/target designator combination that
	/// the flattened list lacks.
	/// </summary>
	private bool CanPerformUpdate()
	{
        bool canPerformUpdate = false;
        bool canContinue = true;

        foreach (var harnessProject in projectList)
        {
            var listPair = harnessProject.ListPair;

            // Rebuilt for each project, but it always comes from matchPairsList, which holds only
            // the selected project's pairs.
            var items = matchPairsList.Select(item => item.MatchedPairs);
            var innerList = new List<IMatchedPair>();

            foreach (var item in items)
            {
                innerList.AddRange(item);
            }

            // The pair count is read once, before the loop starts.
            for (int i = 0, pairsCount = listPair.GetMatchedPairCount(); i < pairsCount; i++)
            {
                var matchedPair = listPair.GetMatchedPair(i);

                var source = ((ILinkObject)matchedPair.GetReferenceObject()).DM_PhysicalDesignator();
                var target = ((ILinkObject)matchedPair.GetTargetObject()).DM_PhysicalDesignator();

                // Both designators must be equal, case-sensitively, for a stored pair to count as
                // still present. The first missing pair stops the scan of that project.
                if (!innerList.Any(
                    currentPair => 
                     ((ILinkObject)currentPair.GetReferenceObject()).DM_PhysicalDesignator().Equals(source, StringComparison.InvariantCulture) && 
                     ((ILinkObject)currentPair.GetTargetObject()).DM_PhysicalDesignator().Equals(target, StringComparison.InvariantCulture)))
                {
                    canPerformUpdate = true;
                    break;
                }
            }

        }

        if (canPerformUpdate)
        {
            // Returns the user's answer, so declining cancels the update.
            canContinue = DXP.Utils.ConfirmNoYes(Resources.MbsHarInfoDialog_CanPerformUpdate);
        }

        return canContinue;
    }

	/// <summary>
	/// Every harness project in the list is updated, not only the selected one. The host is then
	/// told through the Updated event.
	/// </summary>
	private void PerformUpdateAction()
	{
        if (!CanPerformUpdate())
            return;

        foreach (var harnessProject in HarnessProjects)
		{
			harnessProject.Update(ecoObjectStateManager);
		}

        Updated?.Invoke(this, EventArgs.Empty);
    }

	/// <summary>
	/// Greedy automatic pairing that ignores the masks and sort order. It walks the raw source list
	/// in order and gives each source the first unused target that passes IsMatch. For example,
	/// sources R1 and R2 with targets R2 and R1, matched by designator, give R1→R1 and R2→R2.
	/// </summary>
	private void MatchByAction()
	{
		if (!IsMatchByEnabled) return;

		// Guards against giving one target to two sources in this pass, on top of the used flags
		// that IsMatch sets.
		var usedTargets = new HashSet<MbsHarLinkObjectViewModel>();
		var matchedSources = new HashSet<MbsHarLinkObjectViewModel>();

		using (var _ = matchPairsList.DeclareSuppressChangeEventsBlock())
		{
			foreach (var sourceItem in sourceObjectsList)
			{
				var targetItem = targetObjectsList.FirstOrDefault(targetItem =>
					!usedTargets.Contains(targetItem) && IsMatch(sourceItem, targetItem));

				if (targetItem is not null)
				{
					// Automatic matches are created with a fixed value of 100.
					var matchObjectViewModel = new MbsHarMatchObjectViewModel(new MsbHarMatchObjectItemViewModel(sourceItem.DmObject, targetItem.DmObject, 100));

					matchPairsList.Add(matchObjectViewModel);
					SelectedHarnessProject.AddMatchedPair(matchObjectViewModel);

					usedTargets.Add(targetItem);
					matchedSources.Add(sourceItem);
				}
			}
		}

		// Matched items are removed only after the loop, because removing from sourceObjectsList
		// while enumerating it would throw.
		using (var _ = sourceObjectsList.DeclareSuppressChangeEventsBlock())
		{
			foreach (var sourceItem in matchedSources)
			{
				sourceObjectsList.Remove(sourceItem);
				SelectedHarnessProject.RemoveSource(sourceItem);
			}
		}

		using (var _ = targetObjectsList.DeclareSuppressChangeEventsBlock())
		{
			foreach (var targetItem in usedTargets)
            {
				targetObjectsList.Remove(targetItem);
				SelectedHarnessProject.RemoveTarget(targetItem);
			}
		}

		// Selection moves to the first visible item of each view after the lists have shrunk.
		SelectedMatchedItem = MatchCollectionView.OfType<MbsHarMatchObjectViewModel>().FirstOrDefault();
		SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
		SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();

		RefreshCollections();

		RaisePropertyChanged(nameof(SelectedMatchedItem));
		RaisePropertyChanged(nameof(SelectedTargetItem));
		RaisePropertyChanged(nameof(SelectedSourceItem));
		RaisePropertyChanged(nameof(CanUnMatch));
		RaisePropertyChanged(nameof(CanMatch));
		RaisePropertyChanged(nameof(ProcessedStatus));
	}
    /// <summary>
    /// Counts processed projects among HarnessProjects. Reading it also raises IsProcessed on each
    /// project and IsAllProcessed here, so raising ProcessedStatus after an action refreshes those
    /// bindings too. Three projects with one processed produce the format arguments 1 and 3.
    /// </summary>
    private string GetProcessedStatus()
    {
        var totalCount = HarnessProjects.Count;
        var processedCount = 0;

        foreach (var project in HarnessProjects)
        {
            project.RaisePropertyChanged(nameof(project.IsProcessed));

            if (project.IsProcessed)
                processedCount++;
        }

        RaisePropertyChanged(nameof(IsAllProcessed));

        return string.Format(Resources.MbsHarManualLinkDialog_ProcessedInfo, processedCount, totalCount);
    }

	/// <summary>
	/// Does nothing while no project is selected. The lists are replaced with change events
	/// suppressed. Selection then takes the first raw item, not the first item in sort order.
	/// </summary>
	private void RecreateCollections()
	{
		if (SelectedHarnessProject is null)
			return;
		sourceObjectsList?.ReplaceAllSuppressChangeEvents(SelectedHarnessProject.SourceObjectsList);
		targetObjectsList?.ReplaceAllSuppressChangeEvents(SelectedHarnessProject.TargetObjectList);
		matchPairsList?.ReplaceAllSuppressChangeEvents(SelectedHarnessProject.MatchPairsList);

		SelectedMatchedItem = matchPairsList?.FirstOrDefault();
		SelectedSourceItem = sourceObjectsList?.FirstOrDefault();
		SelectedTargetItem = targetObjectsList?.FirstOrDefault();
	}

	private void RefreshCollections()
	{
		MatchCollectionView?.Refresh();
		SourceCollectionView?.Refresh();
		TargetCollectionView?.Refresh();
	}

	/// <summary>
	/// Rules: an empty value or an empty mask never matches, and a mask made only of stars matches
	/// everything. Otherwise the mask must start or end with a star, and the value must contain the
	/// rest case-insensitively anywhere. "R1*" therefore matches "XR10", while a mask without a
	/// star matches nothing. Inner stars such as "R*1" are searched for literally.
	/// </summary>
	private bool MaskMatches(string value, string mask)
	{
		// No filter name
		if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(mask)) return false;

		var filterWithoutWildcard = mask.Trim('*');

		// Only wildcard
		if (string.IsNullOrEmpty(filterWithoutWildcard)) return true;

		// Filter with '*' at beginning or end
		return (mask.StartsWith("*", StringComparison.InvariantCultureIgnoreCase) || mask.EndsWith("*", StringComparison.InvariantCultureIgnoreCase)) &&
				value.IndexOf(filterWithoutWildcard, StringComparison.InvariantCultureIgnoreCase) >= 0;
	}

	/// <summary>
	/// Items that are not link view models are hidden. The others are tested by physical designator
	/// against the current mask.
	/// </summary>
	private bool TargetFilter(object targetItem)
	{
		return targetItem is MbsHarLinkObjectViewModel link && MaskMatches(link.PhysicalDesignator, TargetMask);
	}

	private bool SourceFilter(object sourceItem)
	{
		return sourceItem is MbsHarLinkObjectViewModel link && MaskMatches(link.PhysicalDesignator, SourceMask);
	}

	/// <summary>
	/// Runs only when a pair is selected. The freed objects go back to the source and target lists,
	/// and selection moves to the first visible items.
	/// </summary>
	private void UnMatchSelectedAction()
	{
		if (!CanUnMatch) return;

		UnmatchItem(SelectedMatchedItem);

		SelectedMatchedItem = MatchCollectionView.OfType<MbsHarMatchObjectViewModel>().FirstOrDefault();
		SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
		SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();

		RefreshCollections();

		RaisePropertyChanged(nameof(SelectedMatchedItem));
		RaisePropertyChanged(nameof(SelectedTargetItem));
		RaisePropertyChanged(nameof(SelectedSourceItem));
		RaisePropertyChanged(nameof(CanUnMatch));
		RaisePropertyChanged(nameof(CanMatch));
		RaisePropertyChanged(nameof(ProcessedStatus));
	}

	/// <summary>
	/// Requires at least one pair in the match, or First throws. The target is read from the first
	/// pair because every pair of a match shares one target, as the match actions build them. Used
	/// flags are cleared and new link view models are created for the freed objects. They are added
	/// to both the local and the project lists before the match is removed from both.
	/// </summary>
	private void UnmatchItem(MbsHarMatchObjectViewModel matchedItem)
	{
		var matches = matchedItem.MatchedPairs;

		var targetObject	= matches.First().GetTargetObject();

		ecoObjectStateManager.SetUsed(targetObject, false);

		var targetItem = new MbsHarLinkObjectViewModel(targetObject);

		using (var _ = sourceObjectsList.DeclareSuppressChangeEventsBlock())
		{
			foreach (var referenceObject in matches.Select(t => t.GetReferenceObject()))
			{
				var sourceItem = new MbsHarLinkObjectViewModel(referenceObject);

				ecoObjectStateManager.SetUsed(referenceObject, false);
				sourceObjectsList.Add(sourceItem);
				SelectedHarnessProject.AddSource(sourceItem);
			}
		}

		using (var _ = targetObjectsList.DeclareSuppressChangeEventsBlock())
		{
			targetObjectsList.Add(targetItem);
			SelectedHarnessProject.AddTarget(targetItem);
		}

		using (var _ = matchPairsList.DeclareSuppressChangeEventsBlock())
		{
			matchPairsList.Remove(matchedItem);
			SelectedHarnessProject.RemoveMatchedPair(matchedItem);
		}
	}

	/// <summary>
	/// With exactly one source selected, the single path pairs SelectedSourceItem with the target.
	/// Otherwise every item in SelectedSourceItems is paired with the one target. Both paths run
	/// only after validation passes.
	/// </summary>
	private void MatchSelectedAction()
	{
        if (!CanMatch) return;

        if (SelectedSourceItems.Count == 1)
        {
            TryMatchWithValidation(MatchSelectedSingleSelection);
        }
        else
        {
            TryMatchWithValidation(MatchSelectedMultiSelection);
        }
	}

    /// <summary>
    /// An empty result from ValidateSourceMultiSelection runs the given match action. Otherwise
    /// nothing is matched and a modal error dialog lists the messages. When there are several
    /// errors, a common introductory line comes first.
    /// </summary>
    private void TryMatchWithValidation(Action matchAction)
    {
        var validateResult = ValidateSourceMultiSelection();

        if (!validateResult.Any())
        {
            // validation successful
            matchAction.Invoke();
            return;
        }

        ErrorDialogViewModel errorDialog;
        var descrList = new List<string>();

        if (validateResult.Count() > 1)
        {
            descrList.Add(Resources.MbsHarMultiError_Common);
            foreach (var error in validateResult)
            {
                descrList.Add(error.Value);
            }
            errorDialog = new ErrorDialogViewModel(Resources.ErrorDialog_Title, Resources.MbsHarErrorDialog_Header, descrList);
            ShowErrorDialog(errorDialog);
        }
        else
        {
            descrList.Add(validateResult.FirstOrDefault().Value);
            errorDialog = new ErrorDialogViewModel(Resources.ErrorDialog_Title, Resources.MbsHarErrorDialog_Header, descrList);
            ShowErrorDialog(errorDialog);
        }
    }

    /// <summary>
    /// ShowDialog blocks until the user closes the error window.
    /// </summary>
    private void ShowErrorDialog(ErrorDialogViewModel model)
    {
        var dialog = new ErrorDialogView(model);
        dialog.ShowDialog();
    }

    /// <summary>
    /// Pairs the selected source with the selected target and removes both from the local and the
    /// project lists. Used flags are not touched here.
    /// </summary>
    private void MatchSelectedSingleSelection()
    {
        var sourceItem = SelectedSourceItem;
        var targetItem = SelectedTargetItem;

        var matchObjectViewModel = new MbsHarMatchObjectViewModel(new MsbHarMatchObjectItemViewModel(sourceItem.DmObject, targetItem.DmObject, 100));

        using (var _ = sourceObjectsList.DeclareSuppressChangeEventsBlock())
        {
            sourceObjectsList.Remove(sourceItem);
            SelectedHarnessProject.SourceObjectsList.Remove(sourceItem);
        }

        using (var _ = targetObjectsList.DeclareSuppressChangeEventsBlock())
        {
            targetObjectsList.Remove(targetItem);
            SelectedHarnessProject.TargetObjectList.Remove(targetItem);
        }

        using (var _ = matchPairsList.DeclareSuppressChangeEventsBlock())
        {
            matchPairsList.Add(matchObjectViewModel);
            selectedHarnessProject.AddMatchedPair(matchObjectViewModel);
        }

        // The match view's first item in sort order replaces this selection a few lines below.
        SelectedMatchedItem = matchObjectViewModel;
        
        SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
        SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();

        SelectedMatchedItem = MatchCollectionView.OfType<MbsHarMatchObjectViewModel>().FirstOrDefault();

        RefreshCollections();

        RaisePropertyChanged(nameof(SelectedMatchedItem));
        RaisePropertyChanged(nameof(SelectedTargetItem));
        RaisePropertyChanged(nameof(SelectedSourceItem));
        RaisePropertyChanged(nameof(CanUnMatch));
        RaisePropertyChanged(nameof(CanMatch));
        RaisePropertyChanged(nameof(ProcessedStatus));
    }

    /// <summary>
    /// Builds one match object that holds a pair for each selected source, all sharing the single
    /// target. Three selected wires W1, W2 and W3 on a target with three pins become one match with
    /// three pairs.
    /// </summary>
    private void MatchSelectedMultiSelection()
    {
        var sourceItems = SelectedSourceItems;
        var targetItem = SelectedTargetItem;

        var matchObjectViewModel = new MbsHarMatchObjectViewModel(
            sourceItems.Select(item => new MsbHarMatchObjectItemViewModel(item.DmObject, targetItem.DmObject, 100)));

        using (var _ = sourceObjectsList.DeclareSuppressChangeEventsBlock())
        {
            foreach (var item in sourceItems)
            {
                sourceObjectsList.Remove(item);
                SelectedHarnessProject.SourceObjectsList.Remove(item);
            }
        }

        using (var _ = targetObjectsList.DeclareSuppressChangeEventsBlock())
        {
            targetObjectsList.Remove(targetItem);
            SelectedHarnessProject.TargetObjectList.Remove(targetItem);
        }

        using (var _ = matchPairsList.DeclareSuppressChangeEventsBlock())
        {
            matchPairsList.Add(matchObjectViewModel);
            selectedHarnessProject.AddMatchedPair(matchObjectViewModel);
        }

        SelectedMatchedItem = matchObjectViewModel;
        SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
        SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();

        RefreshCollections();

        RaisePropertyChanged(nameof(SelectedMatchedItem));
        RaisePropertyChanged(nameof(SelectedTargetItem));
        RaisePropertyChanged(nameof(SelectedSourceItem));
        RaisePropertyChanged(nameof(CanUnMatch));
        RaisePropertyChanged(nameof(CanMatch));
        RaisePropertyChanged(nameof(ProcessedStatus));
    }

    /// <summary>
    /// Enumerates a snapshot, because UnmatchItem removes each entry from matchPairsList. The
    /// matched selection is not reassigned, only notified.
    /// </summary>
    private void UnMatchAllAction()
	{
		foreach (var matchedItem in matchPairsList.ToList())
			UnmatchItem(matchedItem);

		SelectedSourceItem = SourceCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();
		SelectedTargetItem = TargetCollectionView.OfType<MbsHarLinkObjectViewModel>().FirstOrDefault();

		RefreshCollections();

		RaisePropertyChanged(nameof(SelectedMatchedItem));
		RaisePropertyChanged(nameof(SelectedTargetItem));
		RaisePropertyChanged(nameof(SelectedSourceItem));
		RaisePropertyChanged(nameof(CanUnMatch));
		RaisePropertyChanged(nameof(CanMatch));
		RaisePropertyChanged(nameof(ProcessedStatus));
	}

    /// <summary>
    /// Decides whether two items may be paired and, on success, marks both as used in the state
    /// manager. Calling it therefore changes state and is not a pure test. A source already used
    /// always fails. A used target fails while singleMatching is true, its only value here.
    /// </summary>
    private bool IsMatch(MbsHarLinkObjectViewModel source, MbsHarLinkObjectViewModel target, bool singleMatching = true)
    {
        if (!IsByDesignator && !IsByComment)
            return false;

        if (ecoObjectStateManager.GetUsed(source.DmObject) || (singleMatching && ecoObjectStateManager.GetUsed(target.DmObject)))
            return false;

        bool passedChecks = true;

        if (IsByDesignator)
        {
            // When both modes are on, both checks must hold. The comment mode compares the
            // source's RevisionId with the target's Comment.
            passedChecks &= source.PhysicalDesignator.Equals(target.PhysicalDesignator, StringComparison.InvariantCultureIgnoreCase);
        }

        if (IsByComment)
        {
            passedChecks &= source.RevisionId.Equals(target.Comment, StringComparison.InvariantCultureIgnoreCase);
        }

        // wire cannot be matched to nc
        // multipin cannot be matched
        if (((source.IsNoConnect && !target.IsNoConnect) ||
            (!source.IsNoConnect && target.IsNoConnect)) ||
            !passedChecks ||
            target.MaxPins > 1)
        {
            // Fails when exactly one side is no-connect, when a check failed, or when the target
            // has more than one pin.
            return false;
        }

        ecoObjectStateManager.SetUsed(source.DmObject, true);
        ecoObjectStateManager.SetUsed(target.DmObject, true);
        return true;
    }

    /// <summary>
    /// Returns an empty dictionary when the selection may be matched. The mixed, wire, no-connect
    /// and connector checks each stop at the first failure with one message. The designator,
    /// revision and crimp checks can add up to three messages together.
    /// </summary>
    private Dictionary<MultiSelectionErrorType, string> ValidateSourceMultiSelection()
    {
        Dictionary<MultiSelectionErrorType, string> errorMessages = new();

        // Mixed means more than one item is selected and some, but not all, of them are
        // components.
        if (!SelectedSourceItems.All(item => item.IsComponent) && SelectedSourceItems?.Count > 1 && SelectedSourceItems.Any(item => item.IsComponent))
        {
            errorMessages.Add(MultiSelectionErrorType.MixedSelectionError, Resources.MbsHarSingleError_Mixed);
            return errorMessages;
        }

        // True if any selected source is no-connect. The two checks below reject a no-connect
        // mismatch in either direction.
        var sourceNoConnect = SelectedSourceItems?.Any(item => item.IsNoConnect) ?? false;
        var targetNoConnect = SelectedTargetItem?.IsNoConnect ?? false;

        if (!sourceNoConnect && targetNoConnect)
        {
            errorMessages.Add(MultiSelectionErrorType.WireError, Resources.MbsHarSingleError_Wire);
            return errorMessages;
        }

        if (sourceNoConnect && !targetNoConnect)
        {
            errorMessages.Add(MultiSelectionErrorType.NoConnectError, Resources.MbsHarSingleError_NoConnect);
            return errorMessages;
        }

        // A connector target accepts exactly one source.
        if (SelectedTargetItem?.IsConnector ?? false)
        {
            if (SelectedSourceItems?.Count > 1)
            {
                errorMessages.Add(MultiSelectionErrorType.ConnectorError, Resources.MbsHarSingleError_Connector);
                return errorMessages;
            }
        }

        // Designators that do not fit the pattern become an empty prefix with number 0.
        var numbers = SelectedSourceItems
            .Select(item =>
            {
                var match = regex.Match(item.PhysicalDesignator ?? "");
                if (!match.Success)
                    return (false, "", 0);

                return (true, match.Groups["prefix"].Value, int.Parse(match.Groups["number"].Value));
            })
            .ToList();

        // All prefixes must equal the first one, and the numbers must be distinct and consecutive
        // once sorted. R3, R1, R2 pass as 1, 2, 3. R1, R3 fail on the gap, and R1, C2 fail on the
        // prefix.
        var prefix = numbers.First().Item2;
        var hasError = numbers.Any(item => item.Item2 != prefix);
        var values = numbers.Select(item => item.Item3).OrderBy(item => item).ToList();

        hasError |= values.Distinct().Count() != values.Count;

        for (int i = 1; i < values.Count; i++)
        {
            if (values[i] != values[i - 1] + 1)
            {
                hasError = true;
                break;
            }
        }

        if (hasError)
        {
            errorMessages.Add(MultiSelectionErrorType.DesignatorError, Resources.MbsHarSingleError_Designator);
        }

        // All selected sources must share the first source's RevisionId.
        var revisionId = SelectedSourceItems.First().RevisionId;

        if (SelectedSourceItems.Any(item => item.RevisionId != revisionId))
        {
            errorMessages.Add(MultiSelectionErrorType.RevisionIdError, Resources.MbsHarSingleError_RevisionId);
        }

        // A target with MaxPins above zero needs exactly that many sources. A null target or zero
        // pins skips the check.
        var maxWirePin = SelectedTargetItem?.MaxPins ?? 0;

        if (maxWirePin > 0 && numbers.Count != maxWirePin)
        {
            errorMessages.Add(MultiSelectionErrorType.CrimpWireError, string.Format(Resources.MbsHarSingleError_Crimp, maxWirePin));
        }

        // start replacing

        if (errorMessages.Count > 1)
        {
            // With more than one error, the designator, revision and crimp messages are swapped
            // for their multi-error variants. TryMatchWithValidation then shows them under the
            // common introductory line.
            foreach (var error in errorMessages)
            {
                switch (error.Key)
                {
                    case MultiSelectionErrorType.DesignatorError:
                        errorMessages[error.Key] = Resources.MbsHarMultiError_Designator;
                        break;
                    case MultiSelectionErrorType.RevisionIdError:
                        errorMessages[error.Key] = Resources.MbsHarMultiError_RevisionId;
                        break;
                    case MultiSelectionErrorType.CrimpWireError:
                        errorMessages[error.Key] = Resources.MbsHarMultiError_Crimp;
                        break;
                }
            }
        }

        return errorMessages;
    }
}
