using System.Linq;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Messages;
using RT_Comparison.Interfaces;
using TeldeZa.Helpers;

namespace CollaborativeEditing.ViewModels.Changes;

/// <summary>
/// One object both sides changed: the local (mine) and remote (theirs) differences with their
/// changed properties, and the user's choice how to resolve it, which is announced to the panel
/// (ResolveActionChangedMessage) and carried out on the comparer's conflict before the merge.
/// </summary>
public class ConflictViewModel : BaseChangeViewModel
{
    private readonly IMessenger messenger;
    private ResolveConflictAction? resolveAction;

    public ConflictViewModel(string name, IMessenger messenger, ICMP_ConflictingChange conflict, ViewModelKind kind)
        : base(name, kind)
    {
        this.messenger = messenger;
        ConflictingChange = conflict;
        ChangesKind = ChangesKindHelper.MapChangesKind(conflict.GetTheirs().GetChangesKind());
        Properties = new ChangedPropertiesViewModel
        {
            IsCopper = IsConnectionObject(),
            MinePropertyChanges = new ObservableCollectionEx<BaseChangeViewModel>(),
            TheirPropertyChanges = new ObservableCollectionEx<BaseChangeViewModel>(),
        };
        PopulatePropertyChanges(conflict.GetMine(), Properties.MinePropertyChanges);
        PopulatePropertyChanges(conflict.GetTheirs(), Properties.TheirPropertyChanges);
    }

    public ICMP_ConflictingChange ConflictingChange { get; }

    public ChangedPropertiesViewModel Properties { get; }

    /// <summary>Null until the user chooses; set by the user, it is announced to the panel.</summary>
    public ResolveConflictAction? ResolveAction
    {
        get => resolveAction;
        set
        {
            SetResolveAction(value ?? ResolveConflictAction.None);
            messenger?.Send(new ResolveActionChangedMessage(this));
        }
    }

    public bool IsResolved => resolveAction is not null && resolveAction != ResolveConflictAction.None;

    public override bool IsLastLevel => true;

    /// <summary>Sets the choice without announcing it (the panel copies one choice to others).</summary>
    public void SetResolveAction(ResolveConflictAction action)
    {
        resolveAction = action;
        RaisePropertyChanged(nameof(ResolveAction));
        RaisePropertyChanged(nameof(IsResolved));
    }

    /// <summary>
    /// Both versions kept: the remote object is accepted and the board shows the outline both
    /// sides cover (the overlay's combined state).
    /// </summary>
    public void ResolveCombineAction()
    {
        ConflictingChange.ResolveUsingTheirs();
    }

    public ICMP_ObjectDifference GetObjectDifference() => ConflictingChange.GetTheirs();

    public bool IsConnectionObject() => DiffHelper.IsConnectionObject(ConflictingChange.GetTheirs());

    /// <summary>The difference with this handle among the remote side's sub-differences, or null.</summary>
    public ICMP_ObjectDifference FindDiffByHandle(string handle)
    {
        return ConflictingChange.GetTheirs().EnumerateObjectDifferences().FirstOrDefault(diff => diff.GetHandle() == handle);
    }

    protected virtual void PopulatePropertyChanges(ICMP_ObjectDifference diff, ObservableCollectionEx<BaseChangeViewModel> propertyChanges)
    {
        if (diff == null)
        {
            return;
        }

        foreach (var propertyDifference in diff.EnumerateSimplePropertyDifferences())
        {
            if (!ObjectNameHelper.IsPropertyHidden(diff, propertyDifference.GetName()))
            {
                propertyChanges.Add(new ChangeParametersViewModel(this, diff, propertyDifference));
            }
        }
    }
}
