/*
 * Adds an item to a container or removes it, using delegates supplied by the caller, and records
 * the change as collection change info for message building. Execute runs the chosen operation and
 * Rollback runs the opposite one, so an Add is undone by the remove delegate and a Remove by the
 * add delegate. The container, item and operation are fixed at construction. The property name and
 * change info are exposed through IPropertyChangeInfoHolder.
 */
using System;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Infrastructure.Commands.Implementation;

public class AddOrRemoveCommand<TContainer, TItem> : CommandBase, IPropertyChangeInfoHolder
{
    protected readonly PropertyChangeCollectionInfo<TItem> ChangeInfo;
    private readonly Action<TContainer, TItem> addAction;
    private readonly Action<TContainer, TItem> removeAction;
    private readonly string propertyName;

    public AddOrRemoveCommand(TContainer container, TItem item, AddOrRemoveOperation operation, Action<TContainer, TItem> addAction, Action<TContainer, TItem> removeAction, string propertyName, OperationTag tag = null)
    {
        Container = container;
        // The item, operation and tag live only in this change info; Item and Operation below read
        // from it, so the reported change always matches what Execute does.
        ChangeInfo = new PropertyChangeCollectionInfo<TItem>(item, operation, tag);
        this.addAction = addAction;
        this.removeAction = removeAction;
        this.propertyName = propertyName;
    }

    public TContainer Container { get; }
    public TItem Item => ChangeInfo.Item;
    public AddOrRemoveOperation Operation => ChangeInfo.Operation;
    /// <summary>
    /// The container is returned with the null-forgiving operator, so a null container is returned
    /// as null here. Subclasses may report a different object.
    /// </summary>
    public virtual object Object => Container!;

    PropertyChangeInfo IPropertyChangeInfoHolder.ChangeInfo => ChangeInfo;
    string? IPropertyChangeInfoHolder.PropertyName => propertyName;

    protected virtual void DoAdd() => addAction(Container, Item);

    protected virtual void DoRemove() => removeAction(Container, Item);

    public override void Execute()
    {
        // An operation value other than Add or Remove falls through and does nothing, both here
        // and in Rollback.
        switch (Operation)
        {
            case AddOrRemoveOperation.Add:
                DoAdd();
                break;

            case AddOrRemoveOperation.Remove:
                DoRemove();
                break;
        }
    }

    public override void Rollback()
    {
        // Mirror of Execute: Add is rolled back by calling the remove delegate with the same
        // container and item.
        switch (Operation)
        {
            case AddOrRemoveOperation.Add:
                DoRemove();
                break;

            case AddOrRemoveOperation.Remove:
                DoAdd();
                break;
        }
    }
}
