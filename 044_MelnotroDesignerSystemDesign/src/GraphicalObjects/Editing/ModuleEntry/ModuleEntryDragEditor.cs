/*
 * Drags an existing module entry along the sides of its own parent. Begin-edit snapshots the
 * parent bounds and the offset and dock of every sibling entry, starts an optional delay behaviour
 * and opens a multi-connection drag. Each mouse move snaps the entry to a side of its parent,
 * updates its offset and drags attached connections along. A click or release ends the drag.
 * OnEndEdit resets all changed items to the snapshot and sends the dragged-to values as commands
 * inside one transaction, which runs only when not cancelled.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.SpecificationFactories;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry
{
    [Export(typeof (IDrawingItemEditor))]
    internal class ModuleEntryDragEditor : ModuleEntryEditorBase
    {
        #region Constants

        /// <summary>
        /// Delta to offset.
        /// </summary>
        private const double Delta = 0.01;

        #endregion

        #region Variables

        /// <summary>
        /// Passed to MultiConnectionGroupDragBehaviour.BeginEdit when a drag starts.
        /// </summary>
        [Import]
        private IComponentCompositionService compositionService;

        private DelayBehaviour delayBehavior;
        /// <summary>
        /// Parent bounds at drag start; GetChangeCommands compares them with the current bounds to
        /// tell whether the parent moved or resized.
        /// </summary>
        private Rect savedParentBounds;
        /// <summary>
        /// Last snap the entry docked to; it is re-highlighted when the pointer leaves the parent,
        /// and OnEndEdit uses it to know highlights must be cleared.
        /// </summary>
        private DrawingSnapPrimitive prevSnapPoint;
        /// <summary>
        /// Snapshot of all entries under the parent, not just the dragged one, taken before any
        /// move changes them.
        /// </summary>
        private IList<EntryItemState> states;
        private MultiConnectionGroupDragBehaviour connectionGroupDragBehavior;

        /// <summary>
        /// Immutable record of one entry's offset and dock side at drag start.
        /// </summary>
        private struct EntryItemState
        {
            #region Constructors

            public EntryItemState(ModuleEntryDocumentItem item, Vector offset, Dock dock)
            {
                this.Item = item;
                this.Offset = offset;
                this.Dock = dock;
            }

            #endregion

            #region Properties

            public ModuleEntryDocumentItem Item { get; }

            public Vector Offset { get; }

            public Dock Dock { get; }

            #endregion
        }

        #endregion

        /// <summary>
        ///   Gets a value indicating whether need grid cursor.
        /// </summary>
        public override bool NeedGridCursor => false;

        /// <summary>
        ///   Gets the can edit.
        /// </summary>
        /// <param name="data"> The data. </param>
        /// <returns> The <see cref="bool"/>. </returns>
        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            // Both the base checks and the object-drag mode must hold.
            return base.CanEdit(data)
                   && data.EditingMode == DrawingItemEditingMode.ObjectDrag;
        }

        /// <summary>
        ///   The on begin edit.
        /// </summary>
        /// <param name="data"> The data. </param>
        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            // The delay behaviour is optional; while it is active, OnMouseMove ignores movement.
            this.delayBehavior = this.Model.GetBehaviour<DelayBehaviour>();
            this.delayBehavior?.Start();

            // Must run before any move, since GetChangeCommands rebuilds the undo values from this
            // snapshot.
            this.SaveItemsStates(this.Model);

            this.connectionGroupDragBehavior = MultiConnectionGroupDragBehaviour.BeginEdit(this.compositionService);
        }

        /// <summary>
        ///   The on end edit.
        /// </summary>
        /// <param name="cancel"> The cancel. </param>
        public override void OnEndEdit(bool cancel)
        {
            if (this.prevSnapPoint != null)
            {
                SnapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, this.DocumentPage, CollectionHelper.Empty<DrawingSnapPrimitive>());
            }

            // A model with errors always ends as a cancel, whatever the caller passed.
            if (this.Model.HasErrors)
            {
                cancel = true;
            }

            var commandContext = this.EditingData.Document.CommandContext;
            commandContext.BeginTransaction();
            try
            {
                // Built even on cancel because building it resets every changed item to its saved
                // state; on cancel the commands are discarded, leaving the snapshot values in
                // place.
                var commands = this.GetChangeCommands();
                this.connectionGroupDragBehavior.EndEdit(cancel);

                if (!cancel && commands.Length > 0)
                {
                    commandContext.Execute(commands);
                }

                commandContext.CommitTransaction();
            }
            catch
            {
                commandContext.RollbackTransaction();
                throw;
            }
            finally
            {
                (this.Model?.Parent as ItemsHostDrawingDocumentItem)?.ValidateChildren();
                base.OnEndEdit(cancel);

                // Cleared after the base call, so the editor holds no editing data once the drag
                // is over.
                this.EditingData = null;
            }
        }

        /// <summary>
        ///   The on mouse left button down.
        /// </summary>
        /// <param name="cursorLocationInWindow"> The cursor location in window. </param>
        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            // Unlike creation, any press ends the drag: a valid target commits, and anything else
            // cancels.
            var hitTestResult = this.EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.None);
            if (this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
                && hitTestResult.DrawingItem != null
                && !this.HasCollisions(false)
                && !this.connectionGroupDragBehavior.HasErrors)
            {
                this.OnEndEdit(false);
            }
            else
            {
                this.OnEndEdit(true);
            }

            return true;
        }

        /// <summary>
        /// Same outcome rules as the press, but without requiring an item under the cursor.
        /// </summary>
        public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
        {
            var hitTestResult = this.EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.None);
            if (this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
                && !this.HasCollisions(false)
                && !this.connectionGroupDragBehavior.HasErrors)
            {
                this.OnEndEdit(false);
            }
            else
            {
                this.OnEndEdit(true);
            }

            return true;
        }

        /// <summary>
        ///   The on mouse move.
        /// </summary>
        /// <param name="cursorLocationInWindow"> The cursor location in window. </param>
        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            if (this.delayBehavior?.IsActive ?? false)
            {
                return false;
            }

            // Only modules are hit-tested, while the snap below is taken from the entry's own
            // parent, so the entry never changes parent during a drag.
            var hitTestResult = this.EditingData.UI.HitTest(
                cursorLocationInWindow,
                DrawingHitTestOptions.None,
                item => item.ItemType == DrawingDocumentItemType.Module);
            if (hitTestResult.Page == null)
            {
                return false;
            }

            this.DocumentPage = hitTestResult.Page;

            var snap = this.GetSnapSideCenterPoint(hitTestResult, this.Model.Parent);
            if (snap == null)
            {
                return false;
            }

            var side = this.GetDockSideBySnapId(snap.Id);
            var location = this.GetLocationBySnapPoint(hitTestResult, snap, side);

            var point = snap.Points.First();
            var bounds = this.Model.Parent.GetBounds();
            // Inflated by Delta (0.01) on each side so a snap point lying exactly on the parent's
            // border still counts as inside.
            bounds.Inflate(new Size(Delta, Delta));

            // A snap outside the parent leaves the entry where it was and keeps the last valid
            // snap highlighted.
            if (!bounds.Contains(point))
            {
                var snapsToHighlight = this.prevSnapPoint != null ? new []{this.prevSnapPoint} : CollectionHelper.Empty<DrawingSnapPrimitive>();
                SnapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, this.DocumentPage, snapsToHighlight);

                return false;
            }

            this.prevSnapPoint = snap;
            this.Model.DockedToModuleSide = side;
            // Same offset rule as creation: from bottom-right for Bottom and Right docks, and from
            // top-left otherwise.
            this.Model.Offset = side == Dock.Bottom || side == Dock.Right ? location - this.Model.Parent.GetBounds().BottomRight : location - this.Model.Parent.GetBounds().TopLeft;

            // Re-routes the connections attached to the moved entry after each accepted move.
            this.connectionGroupDragBehavior.BeginDragItem(this.Model, false);
            this.connectionGroupDragBehavior.EndDrag();

            return true;
        }

        /// <summary>
        /// Save offsets for the drag editor.
        /// </summary>
        private void SaveItemsStates(ModuleEntryDocumentItem item)
        {
            this.savedParentBounds = item.Parent.GetBounds();

            var parentItem = item.Parent as ItemsHostDrawingDocumentItem;
            // A parent that does not host items gives an empty snapshot.
            var items = (parentItem?.Children.OfType<ModuleEntryDocumentItem>().ToList()) ?? new List<ModuleEntryDocumentItem>();
            this.states = new List<EntryItemState>(items.Count);

            foreach (var entryItem in items)
            {
                this.states.Add(new EntryItemState(entryItem, entryItem.Offset, entryItem.DockedToModuleSide));
            }
        }

        /// <summary>
        /// For each changed item, the value reached during the drag is put into a command, and the
        /// item itself is reset to its saved value. The change is then carried by the executed
        /// commands rather than left as a direct edit.
        /// </summary>
        private ICommand[] GetChangeCommands()
        {
            var commands = new List<CommandBase>(this.states.Count);

            var parent = (IEntryOwner)this.Model.Parent;
            // A parent moved or resized during the drag is reset to its saved rectangle, and its
            // current bounds go into a location command.
            if (this.savedParentBounds != parent.GetBounds())
            {
                var activeBounds = parent.GetBounds();
                parent.Rect = this.savedParentBounds;
                commands.Add(new ChangeModuleLocationCommand(parent, activeBounds));
            }

            foreach (var state in this.states)
            {
                // Entries whose offset and dock are unchanged produce no command, so a drag that
                // ends where it began returns an empty array.
                if (state.Offset != state.Item.Offset
                    || state.Dock != state.Item.DockedToModuleSide)
                {
                    var offset = state.Item.Offset;
                    var dock = state.Item.DockedToModuleSide;

                    state.Item.Offset = state.Offset;
                    state.Item.DockedToModuleSide = state.Dock;
                    commands.Add(new ChangeModuleEntryLocationCommand(state.Item, offset, dock));
                }
            }

            return commands.ToArray();
        }
    }
}
