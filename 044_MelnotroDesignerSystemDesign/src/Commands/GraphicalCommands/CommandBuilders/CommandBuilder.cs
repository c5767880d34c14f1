/*
 * Collects document editing commands in an ordered list and hands them to the document's command
 * context as one batch. Callers queue work through the builder methods, which add page membership,
 * parent-child, logical object, property change and redraw commands. Property changes go through
 * an injected property command service that may return nothing. Removing a block walks its child
 * tree depth first and routes logical-entry commands into the same list through a
 * LogicalCommandBuilder. ExecuteContext runs the batch, optionally inside a transaction, and
 * always empties the list afterwards, while ToMultiCommand wraps the pending list without
 * executing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Port;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connectivity;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
    public partial class CommandBuilder
    {
        /// <summary>
        /// Pending commands in the order they were queued; nothing runs until ExecuteContext or the
        /// MultiCommand from ToMultiCommand is executed, and ExecuteContext empties the list even
        /// when execution fails.
        /// </summary>
        private readonly List<ICommand> commands = new List<ICommand>();

        /// <summary>
        /// Stays null when the builder is made from a document alone, so page add and remove
        /// commands built then receive a null page.
        /// </summary>
        private readonly DrawingDocumentPage page;
        private readonly DrawingDocument document;

        /// <summary>
        /// The four imported services are not set by either constructor; they are filled by MEF
        /// composition, so the builder must be composed before property, linked-property or removal
        /// methods run.
        /// </summary>
        [Import]
        private IPrimitiveDefaultsService defaultsService;

        [Import]
        private IPropertyCommandService propertyCommandService;

        [Import]
        private ILinkedPropertyCreator propertyCreator;

        [Import]
        private IDialogDirector dialogDirector;

        /// <summary>
        /// Chains to the document constructor with page.Document first, so a null page throws there
        /// before this.page is assigned.
        /// </summary>
        public CommandBuilder(DrawingDocumentPage page)
            : this(page.Document)
        {
            this.page = page;
        }

        public CommandBuilder(DrawingDocument document)
        {
            this.document = document;
        }

        public ICommandContext CommandContext => this.document.CommandContext;

        public void RemoveBlockObject<T>(BlockObjectDocumentItem<T> blockObject)
            where T : BlockObject
        {
            // Logical removal is queued before the graphical one, so the command list removes the
            // model object ahead of its drawing item.
            this.RemoveBlockObjectLogic(blockObject);
            this.RemoveBlockObjectGraphic(blockObject);
        }

        public void RemoveBlockObjectLogic<T>(BlockObjectDocumentItem<T> blockObject)
            where T : BlockObject
        {
            var logical = blockObject.LogicalObject;
            // Only three logical types get a removal command, each naming its collection on the
            // owning document; any other type, or a null logical object, matches no case and
            // queues nothing.
            switch (logical)
            {
                case Module module:
                    this.commands.Add(new AddOrRemoveLogicalObjectCommand<Module>(
                        module.Document,
                        module,
                        AddOrRemoveOperation.Remove,
                        "Modules"));
                    break;
                case VirtualModule virtualModule:
                    this.commands.Add(new AddOrRemoveLogicalObjectCommand<VirtualModule>(
                        virtualModule.Document,
                        virtualModule,
                        AddOrRemoveOperation.Remove,
                        "VirtualModules"));
                    break;
                case PlaceableComponent component:
                    this.commands.Add(new AddOrRemoveLogicalObjectCommand<PlaceableComponent>(
                        component.Document,
                        component,
                        AddOrRemoveOperation.Remove,
                        "PlaceableComponents"));
                    break;
            }
        }

        public void RemoveBlockObjectGraphic<T>(BlockObjectDocumentItem<T> blockObject)
            where T : BlockObject
        {
            //disconnect block from it's connected points
            foreach (var child in blockObject.Children)
            {
                // Each child's connected point is unpinned by setting PinItem to null and then
                // redrawn, so no connection stays pinned to the removed block.
                var point = child.GetConnectionPointConnected();
                if (point != null)
                {
                    this.AddPropertyChangeCommand<ConnectionPointDocumentItem, DrawingDocumentItem>(
                        point,
                        p => p.PinItem,
                        null);
                    this.AddInvalidateVisualCommand(point);
                }
            }
            // The block leaves the page first; its descendants and their logical entries follow,
            // and the removal from the parent host comes last.
            this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, blockObject, AddOrRemoveOperation.Remove));
            // The logical builder's output callback appends to this same list, so its commands
            // interleave in tree order with the graphical ones.
            var editor = new LogicalCommandBuilder(
                this.propertyCommandService, 
                c => this.commands.Add(c));

            this.RemoveChildrenRecursive(blockObject, editor);
            // A null parent, or one that is not an items host, skips this step, leaving only the
            // page removal.
            var itemsHost = blockObject.Parent as ItemsHostDrawingDocumentItem;
            if (itemsHost != null)
            {
                this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, itemsHost, blockObject, Placement.Default));
            }
        }


        /// <summary>
        /// Only re-parents the item: it is queued for removal from the old host and addition to the
        /// new one, and page membership is not touched.
        /// </summary>
        public void MoveChild(DrawingDocumentItem item, ItemsHostDrawingDocumentItem oldParent,
            ItemsHostDrawingDocumentItem newParent)
        {
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, oldParent, item, Placement.Default));
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, newParent, item, Placement.Default));
        }

        public void AddChild(DrawingDocumentItem item, ItemsHostDrawingDocumentItem parent)
        {
            // Host first, then page; RemoveChild keeps the same order, unlike RemoveItem, which
            // leaves the page before the host.
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, parent, item, Placement.Default));
            this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, item, AddOrRemoveOperation.Add));
        }

        public void RemoveChild(DrawingDocumentItem item, ItemsHostDrawingDocumentItem parent)
        {
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, parent, item, Placement.Default));
            this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, item, AddOrRemoveOperation.Remove));
        }

        public void AddCommand(ICommand command)
        {
            this.commands.Add(command);
        }

        public void AddCommands(IEnumerable<ICommand> commands)
        {
            this.commands.AddRange(commands);
        }

        public void AddInvalidateVisualCommand(DrawingDocumentItem item)
        {
            // Every overload passes this builder along with the item to the redraw command.
            this.commands.Add(new InvalidateVisualCommand(this, item));
        }

        public void AddInvalidateVisualCommand(DrawingDocumentItem item, InvalidateType invalidateType)
        {
            this.commands.Add(new InvalidateVisualCommand(this, item, invalidateType));
        }

        public void AddInvalidateVisualCommand(
            ItemsHostDrawingDocumentItem item,
            DrawingDocumentItemType? itemType)
        {
            this.commands.Add(new InvalidateVisualCommand(this, item, itemType));
        }

        public void AddPropertyChangeCommand<TObjectType, TPropertyType>(
            TObjectType obj,
            Expression<Func<TObjectType, TPropertyType>> projection,
            TPropertyType newValue)
        {
            // The expression names the property to set on obj; when the service returns null for
            // it, nothing is queued and no error is raised.
            var command = this.propertyCommandService.GetCommand(
                obj,
                newValue,
                projection);
            if (command != null)
            {
                this.AddCommand(command);
            }
        }

        public void Clear()
        {
            this.commands.Clear();
        }

        public void ExecuteContext(
            Action<CommandBuilder> commandCreateActions = null,
            bool implicitTransaction = false)
        {
            // The transaction opens before the create actions run, so an exception thrown by them
            // also leads to the rollback below.
            if (implicitTransaction)
            {
                this.CommandContext.BeginTransaction();
            }

            try
            {
                // Actions queue into this builder; anything queued before this call is executed
                // together with them as one batch.
                commandCreateActions?.Invoke(this);
                this.CommandContext.Execute(this.commands);
                if (implicitTransaction)
                {
                    this.CommandContext.CommitTransaction();
                }
            }
            catch
            {
                if (implicitTransaction)
                {
                    this.CommandContext.RollbackTransaction();
                }
                // The exception is rethrown after any rollback; without implicitTransaction the
                // caller handles its own transaction.
                throw;
            }
            finally
            {
                // Runs on success and failure, so queued commands never carry over into the next
                // execution of this builder.
                this.Clear();
            }

        }

        public void HideLinkedPropertyCommand(LinkedPropertyDocumentItem linkedProperty)
        {
            // The position provider is either the parent itself or a behaviour attached to it; a
            // null parent yields null, so only the visibility change is queued.
            var relativePositionProvider = (linkedProperty.Parent as IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition>
                                            ?? linkedProperty.Parent?.GetBehaviour<RelativePositionBehavior<LinkedPropertyDocumentItem, LinkedItemRelativePosition>>());
            if (relativePositionProvider != null)
            {
                this.commands.Add(new ResetRelativePositionCommand(linkedProperty,
                    relativePositionProvider));
            }

            // Hiding means setting IsVisible to false through the service; as with
            // AddPropertyChangeCommand, a null result queues nothing.
            var visibilityCommand = this.propertyCommandService.GetCommand(
                linkedProperty,
                false,
                item => item.IsVisible);
            if (visibilityCommand != null)
            {
                this.commands.Add(visibilityCommand);
            }
        }

        public void RemoveAllChilds(ItemsHostDrawingDocumentItem parent)
        {
            // Snapshot of the children at queue time; a single RemoveAll command detaches them all
            // and uses the factory to build one page removal for the whole list, without
            // descending into grandchildren.
            var itemsToRemove = parent.Children.ToArray();
            this.commands.Add(
                new AddOrRemoveChildrenCommand(
                    ModifyAction.RemoveAll,
                    parent,
                    itemsToRemove,
                    itemList => new AddOrRemoveDocumentItemsCommand(
                        this.page,
                        itemList,
                        AddOrRemoveOperation.Remove),
                    Placement.Default));
        }

        public void RemoveItem(DrawingDocumentItem item, ModifyAction action = ModifyAction.Delete)
        {
            // Leaves the page before its host, and the action defaults to Delete, which is passed
            // to the host command instead of Remove.
            this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, item, AddOrRemoveOperation.Remove));

            if (item.Parent is ItemsHostDrawingDocumentItem itemsHost)
            {
                this.commands.Add(new AddOrRemoveChildrenCommand(action, itemsHost, item, Placement.Default));
            }
        }

        public void CreateLinkedProperty(ItemsHostDrawingDocumentItem host)
        {
            // Runs the creator at once with the page and host; this method adds nothing to the
            // builder's list.
            this.propertyCreator.Create(this.page, host);
        }

        private void ChangeChild(
            DrawingDocumentItem item,
            ItemsHostDrawingDocumentItem originalHost,
            ItemsHostDrawingDocumentItem newHost)
        {
            // Same two steps as MoveChild, queued through AddCommand.
            AddCommand(new AddOrRemoveChildrenCommand(
                ModifyAction.Remove,
                originalHost,
                item,
                Placement.Default));
            AddCommand(new AddOrRemoveChildrenCommand(
                ModifyAction.Add,
                newHost,
                item,
                Placement.Default));
        }

        /// <summary>
        /// Depth first: a parent's children are detached together, then each child's logical entry,
        /// page removal and own subtree are queued. Example: block B holding host H, which holds
        /// entry E, gives B detaching H, H leaving the page, H detaching E, then E's logical
        /// removal and page removal.
        /// </summary>
        private void RemoveChildrenRecursive(
            ItemsHostDrawingDocumentItem parent,
            LogicalCommandBuilder logicalEditor = null)
        {
            //remove children of parent
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, parent, parent.Children.ToArray(),
                Placement.Default));
            // Children are read as arrays, so the loop does not iterate the live collection.
            foreach (var ownChild in parent.Children.ToArray())
            {
                this.RemoveLogicalHolderChild(ownChild, logicalEditor);

                this.commands.Add(new AddOrRemoveDocumentItemCommand(this.page, ownChild, AddOrRemoveOperation.Remove));

                if (ownChild is ItemsHostDrawingDocumentItem childHost)
                {
                    this.RemoveChildrenRecursive(childHost, logicalEditor);
                }
            }
        }

        private void RemoveLogicalHolderChild(DrawingDocumentItem child, LogicalCommandBuilder logicalEditor)
        {
            // Only module entries need a logical step, handed to RemoveModuleEntry with the shared
            // logical editor; other child types pass through with nothing queued.
            switch (child)
            {
                case ModuleEntryDocumentItem moduleEntry:
                    this.RemoveModuleEntry(moduleEntry, true, logicalEditor);
                    break;
            }
        }

        public MultiCommand ToMultiCommand()
        {
            // Does not clear the pending list, so the commands stay queued in this builder as
            // well.
            return new MultiCommand(this.commands);
        }

        /// <summary>
        /// The new branch is created with a fresh id and added to the page. It is then put in the
        /// group, so the page Add command is queued once for the branch. The branch takes the
        /// group's current line style.
        /// </summary>
        public ConnectionDocumentItem AddConnectionBranch(
            ConnectionPointDocumentItem point1,
            ConnectionPointDocumentItem point2,
            ConnectionGroupDrawingDocumentItem group)
        {
            var connectionBranch = new ConnectionDocumentItem(this.document.GenItemId(), ConnectionDrawingItemTypes.Branch);
            this.AddCommand(new AddOrRemoveDocumentItemCommand(this.page, connectionBranch, AddOrRemoveOperation.Add));
            this.AddCommand(new AddOrRemoveChildrenCommand(ModifyAction.Add, group, connectionBranch, Placement.Default));

            // Endpoints and line style are queued after both add commands; group.LineStyle is read
            // now, at queue time, not when the batch runs.
            this.AddPropertyChangeCommand(
                connectionBranch, 
                g => g.FirstPoint, 
                point1);
            this.AddPropertyChangeCommand(
                connectionBranch, 
                g => g.SecondPoint, 
                point2);
            this.AddPropertyChangeCommand(
                connectionBranch,
                g => g.LineStyle,
                group.LineStyle);

            return connectionBranch;
        }

        public void AddConnectionPoint(ConnectionPointDocumentItem connectionPoint)
        {
            // Only page membership is queued; no parent host is set here.
            this.commands.Add(new AddOrRemoveDocumentItemCommand(
                this.page, 
                connectionPoint,
                AddOrRemoveOperation.Add));
        }

        public void AddChangeConnectionPointPropertyCommand(
            ConnectionDocumentItem connection,
            ConnectionPointDocumentItem currentValue,
            ConnectionPointDocumentItem newValue)
        {
            // Any currentValue that is not the first point replaces the second one, even if it
            // matches neither: with points A and B and currentValue C, SecondPoint becomes
            // newValue.
            if (connection.FirstPoint == currentValue)
            {
                this.AddPropertyChangeCommand(connection, l => l.FirstPoint, newValue);
            }
            else
            {
                this.AddPropertyChangeCommand(connection, l => l.SecondPoint, newValue);
            }
        }

        public ConnectionDocumentItem AddVisualConnectionLine(
           ConnectionPointDocumentItem point1,
           ConnectionPointDocumentItem point2,
           ConnectionDocumentItem branch,
           LineStyle lineStyle)
        {
            // Unlike a branch, the visual line joins its branch before the page, and its line
            // style comes from the argument rather than from a group.
            var connectionLine = new ConnectionDocumentItem(document.GenItemId(), ConnectionDrawingItemTypes.Visual);
            this.commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, branch, connectionLine, Placement.Default));
            this.commands.Add(new AddOrRemoveDocumentItemCommand(page, connectionLine, AddOrRemoveOperation.Add));
            
            this.AddPropertyChangeCommand(
                connectionLine, 
                c => c.LineStyle,
                lineStyle);
            this.AddPropertyChangeCommand(
                connectionLine, 
                c => c.FirstPoint, 
                point1);
            this.AddPropertyChangeCommand(
                connectionLine, 
                c => c.SecondPoint, 
                point2);
          
            return connectionLine;
        }


        public void ChangeConnectionGroupEntries(
            ConnectionGroupDrawingDocumentItem group,
            IEnumerable<ModuleEntry> newEntries)
        {
            // Both differences are computed before any command is queued. Example: group entries A
            // and B with new entries B and C plug C, unplug A and leave B; an entry listed twice
            // in newEntries and missing from the group is plugged twice.
            var groupEntriesToPlug = newEntries.Where(c => !group.ModuleEntries.Contains(c)).ToArray();
            var groupEntriesToUnplug =
                group.ModuleEntries.Where(c => !newEntries.Contains(c))
                    .ToArray();

            foreach (var entryToPlug in groupEntriesToPlug)
            {
                AddPlugModuleEntryCommand(group, entryToPlug);
            }

            foreach (var entryToUnplug in groupEntriesToUnplug)
            {
                AddUnplugModuleEntryCommand(group, entryToUnplug);
            }
        }

        public void ChangeConnectionPoint(
            ConnectionPointDocumentItem point, 
            PropertySet<ConnectionPointDocumentItem> newState)
        {
            // The property set may cover several properties; every command the service returns for
            // it is appended in order.
            this.AddCommands(this.propertyCommandService.GetCommands(point, newState));
        }

        public void ChangeConnectionPointPosition(ConnectionPointDocumentItem point, Point position)
        {
            // Only the position property is changed; no redraw command is queued with it.
            this.AddPropertyChangeCommand(
                point,
                p => p.Position,
                position);
        }
    }
}
