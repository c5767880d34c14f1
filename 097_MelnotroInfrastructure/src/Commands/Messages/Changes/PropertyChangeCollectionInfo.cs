/*
 * Change records for adding or removing an item of a given type, with a matching typed list
 * container. Clone with isInverted swaps the operation through Invert, so an Add replayed by undo
 * is reported as a Remove; the item and tag are kept. CreateInfos yields a list that accepts only
 * records with the same TItem.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Infrastructure.Commands.Messages.Changes;

public class PropertyChangeCollectionInfo<TItem> : PropertyChangeCollectionInfoBase
{
    public PropertyChangeCollectionInfo(TItem item, AddOrRemoveOperation operation, OperationTag tag)
        : base(operation, tag)
    {
        Item = item;
    }

    public TItem Item { get; }

    /// <summary>
    /// The index key is the static type argument TItem, not the runtime type of Item.
    /// </summary>
    public override Type ItemType => typeof(TItem);

    public override PropertyChangeInfo Clone(bool isInverted)
        => new PropertyChangeCollectionInfo<TItem>(Item, isInverted ? Operation.Invert() : Operation, Tag);

    public override PropertyChangeInfos CreateInfos()
        => new PropertyChangeCollectionInfos<TItem>();
}

public abstract class PropertyChangeCollectionInfoBase : PropertyChangeInfo
{
    public AddOrRemoveOperation Operation { get; }
    public abstract Type ItemType { get; }

    public PropertyChangeCollectionInfoBase(AddOrRemoveOperation operation, OperationTag tag) : base(tag)
    {
        Operation = operation;
    }
}

public class PropertyChangeCollectionInfos<TItem> : PropertyChangeInfos
{
    private readonly List<PropertyChangeCollectionInfo<TItem>> changes = new List<PropertyChangeCollectionInfo<TItem>>();

    public override IEnumerable<PropertyChangeInfo> Infos => changes;

    public IEnumerable<PropertyChangeCollectionInfo<TItem>> Changes => changes;

    public void Add(PropertyChangeCollectionInfo<TItem> info) => changes.Add(info);

    /// <summary>
    /// Throws InvalidCastException if given a record that is not a PropertyChangeCollectionInfo
    /// with this same TItem.
    /// </summary>
    public override void Add(PropertyChangeInfo info) => Add((PropertyChangeCollectionInfo<TItem>)info);
}
