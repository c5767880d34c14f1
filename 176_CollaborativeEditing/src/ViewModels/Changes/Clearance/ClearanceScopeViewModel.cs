/*
 * One clearance scope node holding its layer nodes. ClearanceChangesViewModel adds a layer here
 * only once the layer has rows. Selecting the scope selects each layer and, through the layers,
 * every row.
 */
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Helpers;
using TeldeZa.Serializers;
using CollaborativeEditing.Enums;
using RT_Comparison.Interfaces;
using Melnotro.Controls.Wpf;


namespace CollaborativeEditing.ViewModels.Changes.Clearance;

public class ClearanceScopeViewModel : BaseChangeViewModel
{
    public ObservableCollectionEx<ClearanceLayerViewModel> Layers { get; } = new();

    public ClearanceScopeViewModel(string name, ChangesKind changesKind) : base(name, ViewModelKind.Scope)
    {
        ChangesKind = changesKind;
    }

    public override void SetChildrenSelected(bool selected)
    {
        foreach (var layer in Layers)
        {            
            // Each layer's flag is set before its rows.
            layer.IsSelected = selected;
            layer.SetChildrenSelected(selected);
        }
    }
}
