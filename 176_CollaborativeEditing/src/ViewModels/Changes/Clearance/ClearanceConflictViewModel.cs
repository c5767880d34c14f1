/*
 * Shows a conflicting change to a clearance rule. It is named from the "theirs" side as "scope
 * (layer)" when clearance metadata exists; for example, scope A on layer L1 gives "A (L1)".
 * Otherwise it uses the difference's own name. Its property tree reuses ClearanceChangesViewModel
 * and copies in that model's scope nodes.
 */
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Serializers;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using Infrastructure.Messaging.Interfaces;
using RT_Comparison.Interfaces;
using Melnotro.Controls.Wpf;

namespace CollaborativeEditing.ViewModels.Changes.Clearance;
public class ClearanceConflictViewModel : ConflictViewModel
{
    public ClearanceConflictViewModel(IMessenger messenger, ICMP_ConflictingChange conflict) : base(GetNameFromDiff(conflict.GetTheirs()), messenger,
        conflict, ViewModelKind.Clearance)
    {               
        
    }

    private static string GetNameFromDiff(ICMP_ObjectDifference diff)
    {    
        if (diff.GetClearanceMatrixMetadata(out ClearanceMatrixRuleItemMetadata metadata))
        {
            var scopeName = ObjectNameHelper.GetDescription(metadata);
            var layerName = ObjectNameHelper.GetDescription(metadata.LayerKey);
            return $"{scopeName} ({layerName})";
        }
        
        return diff.GetName();
    }

    protected override void PopulatePropertyChanges(ICMP_ObjectDifference diff, ObservableCollectionEx<BaseChangeViewModel> propertyChanges)
    {
        // The temporary view model builds the full tree in its constructor; only its top-level
        // nodes are kept.
        var changesVm = new ClearanceChangesViewModel(diff);
        propertyChanges.AddRange(changesVm.Changes);
    }
}
