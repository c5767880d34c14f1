/*
 * Shared base for panels that list collaboration regions. It holds the repository for subclasses
 * and rebuilds CollaborationInfos from it on request. The list is capped at MaxDefaultRegionCount
 * unless expanded through an appended toggle item.
 */
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Infrastructure.Messaging.Interfaces;
using System.Collections.ObjectModel;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

public abstract class RegionsViewModel : ChildItemViewModel
{
    public ObservableCollection<CollaborationRegionViewModel> CollaborationInfos { get; } = new();
    protected const int MaxDefaultRegionCount = 5;
    protected readonly ICollaborateMergeRepository Repository;

    private ShowAllCollaborationRegionsViewModel? showAllRegionsView;

    public RegionsViewModel(
        ICollaborateMergeRepository repository,
        IMessenger messenger) : base(messenger)
    {
        Repository = repository;
    }

    /// <summary>
    /// Example with 8 regions: showAll false gives the first 5 plus a toggle, 6 entries in all;
    /// showAll true gives all 8 plus the toggle, 9 entries. With 5 or fewer regions no toggle is
    /// added.
    /// </summary>
    protected void UpdateRegionInfo(bool showAll = false)
    {
        CollaborationInfos.Clear();

        var regions = Repository.GetCollaborationInfos();

        if (regions.Count > MaxDefaultRegionCount && !showAll)
        {
            for (int i = 0; i < MaxDefaultRegionCount; i++)
            {
                var collaborationInfo = regions[i];
                CollaborationInfos.Add(new CollaborationRegionViewModel(collaborationInfo));
            }
        }
        else
        {
            foreach (var collaborationInfo in regions)
            {
                CollaborationInfos.Add(new CollaborationRegionViewModel(collaborationInfo));
            }
        }

        if (regions.Count > MaxDefaultRegionCount)
        {
            // A new toggle is created on every rebuild, carrying the current expanded state; its
            // ShowDetail event calls back into this method with the new state.
            showAllRegionsView = new ShowAllCollaborationRegionsViewModel(showAll);
            showAllRegionsView.ShowDetail += OnShowAllRegionsFired;
            CollaborationInfos.Add(showAllRegionsView);
        }
    }

    private void OnShowAllRegionsFired(object? sender, bool isChecked)
    {
        UpdateRegionInfo(isChecked);
    }
}
