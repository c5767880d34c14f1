/*
 * Adds children to a container item or removes them from it, as one undoable command that can also
 * reposition the children and run a follow-up child command. Execute and Rollback both bracket
 * their work in the parent's BeginInitialize/EndInitialize pair and call the same two private
 * routines in opposite roles. AddChildren links each child to the parent and, with AutoPosition,
 * lets the parent's RelativePositionBehavior objects place them. Along the way it records the
 * parent bounds that RemoveChildren later compares against. Commands made by the optional creator
 * are kept in childCommandsExecuted so Rollback can undo them after the children are restored.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    [DebuggerDisplay("{DebugInfo}")]
    public class AddOrRemoveChildrenCommand : CommandBase
    {
        /// <summary>
        /// Optional factory that builds an extra command from the removed children; it is only
        /// invoked on the removal path.
        /// </summary>
        private readonly Func<DrawingDocumentItem[], ICommand> childCommandCreator;
        /// <summary>
        /// Commands produced by childCommandCreator during the current run, rolled back in
        /// insertion order by Rollback.
        /// </summary>
        private readonly List<ICommand> childCommandsExecuted = new List<ICommand>();
        private readonly Placement placement;
        private readonly ModifyAction action;
        private readonly ItemsHostDrawingDocumentItem parent;
        /// <summary>
        /// Not readonly because an ExplicitRemove replaces it with the parent's full child list at
        /// removal time.
        /// </summary>
        private DrawingDocumentItem[] children;
        /// <summary>
        /// Parent bounds captured by SetPositionToChildren before positioning, used by the
        /// AutoPosition branch of RemoveChildren to detect a host size change.
        /// </summary>
        private Rect oldParentBounds;

        /// <summary>
        /// Base constructor chained by the others to set the shared action and placement; it
        /// assigns neither parent nor children.
        /// </summary>
        public AddOrRemoveChildrenCommand(ModifyAction action, Placement placement)
        {
            this.action = action;
            this.placement = placement;
        }

        /// <summary>
        /// Wraps the single child in a one-element array so every code path works on arrays.
        /// </summary>
        public AddOrRemoveChildrenCommand(ModifyAction action, ItemsHostDrawingDocumentItem parentItem, DrawingDocumentItem childItem, Placement placement = Placement.Default)
            : this(action, placement)
        {
            parent = parentItem;
            children = new DrawingDocumentItem[] { childItem };
        }
        
        public AddOrRemoveChildrenCommand(ModifyAction action, ItemsHostDrawingDocumentItem parentItem, DrawingDocumentItem[] childItems, Placement placement = Placement.Default) 
            : this(action, placement)
        {
            parent = parentItem;
            children = childItems;
        }
        /// <summary>
        /// Same as the array overload but also stores a factory whose command is executed after the
        /// children are removed.
        /// </summary>
        public AddOrRemoveChildrenCommand(ModifyAction action, ItemsHostDrawingDocumentItem parentItem, DrawingDocumentItem[] childItems, Func<DrawingDocumentItem[], ICommand> childCommandCreator, Placement placement = Placement.Default) 
            : this(action, placement)
        {
            parent = parentItem;
            children = childItems;
            this.childCommandCreator = childCommandCreator;
        }

        public override void Execute()
        {
            // Suspends the parent's updates until EndInitialize(true) below, so the whole add or
            // remove is applied as one change.
            parent.BeginInitialize();
            
            // Cleared on each Execute so a redo does not keep child commands from the earlier run.
            childCommandsExecuted.Clear();
            
            switch (action)
            {
                case ModifyAction.Add:
                    AddChildren();
                    break;
                case ModifyAction.Remove:
                // Remove and ExplicitRemove share one path; they differ only in which children
                // RemoveChildren takes.
                case ModifyAction.ExplicitRemove:
                    RemoveChildren();
                    break;
            }
            
            parent.EndInitialize(true);
        }

        private void RemoveChildren()
        {
            if (action == ModifyAction.ExplicitRemove)
            {
                // ExplicitRemove ignores the children passed in and takes a snapshot of every
                // current child, e.g. a parent with three children removes all three.
                children = parent.Children.ToArray();
            }
          
            // Children are detached from the parent's collection first, then their Parent link is
            // cleared.
            parent.RemoveChildren(children);
            foreach (var child in children)
            {
                child.Parent = null;
            }

            // The child command is built from the children actually removed, so with
            // ExplicitRemove it receives the full snapshot.
            if (childCommandCreator != null)
            {
                ICommand childCommand = childCommandCreator(children);
                childCommandsExecuted.Add(childCommand);
                childCommand.Execute();
            }

            // After removal, each relative-position behaviour whose host bounds now differ from
            // oldParentBounds is told to adapt to that change.
            if (placement == Placement.AutoPosition)
            {
                foreach (var behaviour in parent.GetBehaviours<RelativePositionBehavior>())
                {
                    if (behaviour.IsHostBoundsChanged(parent, oldParentBounds))
                    {
                        behaviour.ChangeHostBounds(parent, oldParentBounds);
                    }
                }
            }
        }
        private void AddChildren()
        {
            // Parent links are set before the collection is updated, so each child already points
            // at its host when AddChildren on the parent runs.
            foreach (DrawingDocumentItem child in children)
                child.Parent = parent;

            parent.AddChildren(children);
            if (placement == Placement.AutoPosition)
            {
                SetPositionToChildren();
            }
        }

        private void SetPositionToChildren()
        {
            // Records the bounds before any child is positioned; this is the reference
            // RemoveChildren compares against later.
            IEnumerable<RelativePositionBehavior> allBehaviours = parent.GetBehaviours<RelativePositionBehavior>();
            oldParentBounds = parent.GetBounds();

            // Every behaviour is tried against every child, e.g. two behaviours and three children
            // make six CanApplyRelativePosition checks, and only the children a behaviour accepts
            // get a computed position.
            foreach (RelativePositionBehavior behaviour in allBehaviours)
            {
                foreach (DrawingDocumentItem child in children)
                {
                    if (behaviour.CanApplyRelativePosition(child))
                    {
                        RelativePosition relativePosition = behaviour.GetRelativePosition(child);
                        behaviour.SetRelativePosition(child, relativePosition);
                    }
                }
            }
        }

        /// <summary>
        /// Undoes Execute by running the opposite routine, then rolls back any child commands in
        /// the order they were recorded.
        /// </summary>
        public override void Rollback()
        {
            parent.BeginInitialize();
            
            switch (action)
            {
                case ModifyAction.Add:
                    RemoveChildren();
                    break;
                case ModifyAction.Remove:
                case ModifyAction.ExplicitRemove:
                    AddChildren();
                    break;
            }

            // Runs after the children are back in the parent or out of it, so each child command
            // is undone against the restored structure.
            foreach (ICommand command in childCommandsExecuted)
            {
                command.Rollback();
            }
           
            // Passes false where Execute passes true, then repaints the parent while
            // FreezeInvalidateChildren is set around InvalidateVisual.
            parent.EndInitialize(false);
            parent.FreezeInvalidateChildren = true;
            parent.InvalidateVisual();
            parent.FreezeInvalidateChildren = false;
        }

        /// <summary>
        /// Text shown by DebuggerDisplay and ToString; it reads children.Length, so it requires a
        /// non-null children array.
        /// </summary>
        private string DebugInfo => $"{GetType().Name} Parent: {parent} Children count : {children.Length}";

        public override string ToString()
        {
            return DebugInfo;
        }
    }
}
