/*
 * Toggle entry appended to the region list, wrapping no region, so its base receives null. Setting
 * IsChecked raises ShowDetail, which makes RegionsViewModel rebuild the list expanded or
 * collapsed. Name switches between the show-less and show-more texts.
 */
using System;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

internal class ShowAllCollaborationRegionsViewModel : CollaborationRegionViewModel
{
    private bool isChecked;
    public event EventHandler<bool>? ShowDetail;
    public ShowAllCollaborationRegionsViewModel(bool showAll) : base(null)
    {
        isChecked = showAll;
    }

    public override string Name => IsChecked
        ? Properties.Resources.PcbCollaborateMerge_ShowLess
        : Properties.Resources.PcbCollaborateMerge_ShowMore;

    public override bool IsPredefined => true;
    public override bool IsChecked
    {
        get => isChecked;
        set 
        {
            // Set runs before the event, so handlers see the new state, and the notice for Name
            // follows.
            Set(ref isChecked, value); 
            OnShowDetail();
        }
    }

    private void OnShowDetail()
    {
        ShowDetail?.Invoke(this, IsChecked);
        OnPropertyChanged(nameof(Name));
    }
}
