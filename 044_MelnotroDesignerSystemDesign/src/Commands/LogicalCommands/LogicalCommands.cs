/*
 * Undoable add/remove commands for logical objects. Each subclass supplies DoAdd and DoRemove,
 * which put the item into an IContainer or take it out, while the AddOrRemoveCommand base picks
 * which one runs from the AddOrRemoveOperation. The entries-connection command adds an
 * entry-mating step around the generic container command.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    #region Collections

    /// <summary>
    /// Wraps the generic container add and remove with an EntriesConnectionHelper step on the
    /// connection's entries.
    /// </summary>
    public class AddOrRemoveEntriesConnectionCommand : AddOrRemoveLogicalObjectCommand<EntriesConnection>
    {
        public AddOrRemoveEntriesConnectionCommand(IContainer<EntriesConnection> container, EntriesConnection entriesConnection,
                                                   AddOrRemoveOperation operation, string propertyName)
            : base(container, entriesConnection, operation, propertyName) { }

        private EntriesConnection EntriesConnection => Item;

        private BaseEntry Entry1 => EntriesConnection.Entry1;
        private BaseEntry Entry2 => EntriesConnection.Entry2;

        protected override void DoAdd()
        {
            // Mating runs before the base add, so the entries are already mated when the
            // connection is put in its container.
            EntriesConnectionHelper.MateEntries(this.EntriesConnection);
            base.DoAdd();
        }

        protected override void DoRemove()
        {
            // Unmating also comes first, while the connection is still in the container.
            EntriesConnectionHelper.UnmateEntries(this.EntriesConnection);
            base.DoRemove();
        }
    }

    #endregion

    #region Add/Remove Logical Object Command

    /// <summary>
    /// Works on the untyped IContainer and gives the base no property name, unlike the generic
    /// command below, which forwards the caller's propertyName.
    /// </summary>
    public class AddOrRemoveLogicalItemCommand : AddOrRemoveCommand<IContainer, BaseLogicalObject>
    {
        public AddOrRemoveLogicalItemCommand(IContainer container, BaseLogicalObject item, AddOrRemoveOperation operation)
            : base(container, item, operation, null, null, null, null) { }

        protected override void DoAdd()
        {
            Container.AddItem(Item);
        }

        protected override void DoRemove()
        {
            Container.RemoveItem(Item);
        }
    }

    public class AddOrRemoveLogicalObjectCommand<TItem> : AddOrRemoveCommand<IContainer<TItem>, TItem>
        where TItem : BaseLogicalObject
    {
        public AddOrRemoveLogicalObjectCommand(IContainer<TItem> container, TItem item, AddOrRemoveOperation operation,
                                               string propertyName)
            : base(container, item, operation, null, null, propertyName, null) { }

        protected override void DoAdd()
        {
            Container.AddItem(Item);
        }

        protected override void DoRemove()
        {
            Container.RemoveItem(Item);
        }
    }
    #endregion
}
