using System.Collections.Generic;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Messages;

namespace CollaborativeEditing.ViewModels.Changes;

/// <summary>
/// The conflicts of one group (components, nets, rules ...): a choice made on the group is given
/// to each of its conflicts and announced to the panel.
/// </summary>
public class ConflictsGroupViewModel : BaseChangeViewModel
{
    private readonly IMessenger messenger;
    private ResolveConflictAction resolveAction;

    public ConflictsGroupViewModel(string name, IMessenger messenger)
        : base(name, ViewModelKind.Group)
    {
        this.messenger = messenger;
    }

    public ObservableCollectionEx<ConflictViewModel> Conflicts { get; } = new ObservableCollectionEx<ConflictViewModel>();

    public ResolveConflictAction ResolveAction
    {
        get => resolveAction;
        set
        {
            Set(ref resolveAction, value);
            foreach (var conflict in Conflicts)
            {
                conflict.SetResolveAction(value);
            }
        }
    }

    /// <summary>Set from the view: the group's choice, announced to the panel.</summary>
    public ResolveConflictAction SelectedResolveAction
    {
        get => resolveAction;
        set
        {
            ResolveAction = value;
            messenger?.Send(new ResolveActionChangedMessage(this));
        }
    }

    public void AddConflict(ConflictViewModel conflict)
    {
        Conflicts.Add(conflict);
    }

    public void AddConflicts(IEnumerable<ConflictViewModel> conflicts)
    {
        Conflicts.AddRange(conflicts);
    }

    public override void SetChildrenSelected(bool selected)
    {
        foreach (var conflict in Conflicts)
        {
            conflict.IsSelected = selected;
        }
    }
}
