/*
 * Groups the parameter rows of one layer within a clearance scope and carries that layer's change
 * kind. Selection is pushed down to every row.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Helpers;
using TeldeZa.Serializers;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Resources;
using RT_Comparison.Interfaces;
using Melnotro.Controls.Wpf;

namespace CollaborativeEditing.ViewModels.Changes.Clearance;

public class ClearanceLayerViewModel : BaseChangeViewModel
{
    public ObservableCollectionEx<BaseChangeViewModel> Changes { get; } = new ObservableItemsCollection<BaseChangeViewModel>();

    /// <summary>
    /// Row count as of the read; it is recomputed on each access.
    /// </summary>
    public int ChangesCount => Changes.Count;

    public ClearanceLayerViewModel(string name, ChangesKind changesKind) : base(name, ViewModelKind.Layer)
    {
        ChangesKind = changesKind;
    }

    public override void SetChildrenSelected(bool selected)
    {
        foreach (var change in Changes)
        {            
            // Children are updated before the row itself.
            change.SetChildrenSelected(selected);
            change.IsSelected = selected;
        }
    }
}
