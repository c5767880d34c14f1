/*
 * Turns a module resize into an undoable edit. StartEdit binds one module, saves its Rect and the
 * Offset of each module entry child, looks up its resize behaviour and begins a
 * multi-connection-group drag. Resize then changes the module live and drags connection groups
 * attached to its entries. CreateCommands stores the after-state, restores the saved state and
 * asks the property command service for commands covering the difference. Cancelling restores the
 * saved state. Resize, Validate, IsValid and CreateCommands use fields that only StartEdit
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Composition;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    public class ModuleDrawingTool<TDocumentItem, TLogicalItem> : DrawingTool<TDocumentItem>
        where TDocumentItem : ModuleBaseDocumentItem<TLogicalItem>
        where TLogicalItem : ModuleBase
    {
        /// <summary>
        /// Null when the module has no ModuleResizeBehaviour. In that case Resize treats the step
        /// as successful and Validate skips it.
        /// </summary>
        private ModuleResizeBehaviour behaviour;
        #region Imports

        [Import]
        private ICollisionService collisionService;

        [Import]
        private IPropertyAccessorProvider propertyAccessorProvider;

        [Import]
        private IPropertyCommandService propertyCommandService;

        #endregion

        /// <summary>
        /// Holds one Offset snapshot per entry child present at StartEdit; entries added later are
        /// not tracked.
        /// </summary>
        private Dictionary<ModuleEntryDocumentItem, PropertySet<ModuleEntryDocumentItem>> savedEntrySets;

        private PropertySet<TDocumentItem> savedModuleState;

        /// <summary>
        /// Created in StartEdit and used by every later step, so none of them work before
        /// StartEdit.
        /// </summary>
        private MultiConnectionGroupDragBehaviour multiConnectionGroupDragBehaviour;

        public ModuleDrawingTool(DrawingDocumentPage page) : base(page, null)
        {
        }

        public void CreateCommands(CommandBuilder builder)
        {
            // Finish the group drag first. Then clone the snapshot, store the current values in
            // the clone as the after-state, and put the module back to its snapshot, so the
            // commands carry the change from before to after.
            multiConnectionGroupDragBehaviour.EndEdit(false);
            var afterState = savedModuleState.Clone();
            afterState.Store(Item);
            savedModuleState.ApplyTo(Item);

            builder.AddCommands(propertyCommandService.GetCommands(Item, afterState));
            // Each entry goes through the same steps: store the after-state, reapply the original,
            // and build commands from the difference.
            foreach (var set in savedEntrySets)
            {
                var entryAfterState = set.Value.Clone();
                entryAfterState.Store(set.Key);
                set.Value.ApplyTo(set.Key);

                builder.AddCommands(propertyCommandService.GetCommands(set.Key, entryAfterState));
            }

            builder.AddInvalidateVisualCommand(Item);
            // A second invalidation targets page collisions for the module.
            builder.AddInvalidateVisualCommand(Item, InvalidateType.TargetPageCollision);
        }

        public bool Resize(Rect rect, int controlPointIndex)
        {
            // resize children first
            bool success = behaviour?.Execute(rect, controlPointIndex) ?? true;
            // The drag over the module's entries begins whatever the behaviour returned, and that
            // outcome is passed along to it.
            multiConnectionGroupDragBehaviour.BeginDragChildren<ModuleEntryDocumentItem>(Item, success);
            if (!success)
            {
                multiConnectionGroupDragBehaviour.EndDrag();
                return false; // return false to core graphic editor, do not change module, no commands , no error message
            }

            // The Rect is set only after the behaviour succeeded, and children are invalidated
            // before the drag ends.
            Item.Rect = rect;
            Item.InvalidateChildren();
            multiConnectionGroupDragBehaviour.EndDrag();

            // A successful behaviour can still yield false if the group drag recorded errors.
            return !multiConnectionGroupDragBehaviour.HasErrors;
        }

        private void Restore()
        {
            // End the group drag as cancelled, reapply the module and entry snapshots, then
            // invalidate collisions so they are recomputed for the restored layout.
            multiConnectionGroupDragBehaviour.EndEdit(true);

            savedModuleState.ApplyTo(Item);
            foreach (var set in savedEntrySets)
            {
                set.Value.ApplyTo(set.Key);
            }
            collisionService.InvalidateCollisions();
        }

        public void StartEdit(TDocumentItem module)
        {
            // Preconditions: the module is not null, and the tool either has no item yet or
            // already holds this same module.
            Contract.Requires<ArgumentException>(module != null);
            Contract.Requires<ArgumentException>(Item == null || Item == module);

            // A repeated call with the same module returns early, keeping the snapshots and
            // behaviours from the first call.
            if (Item == module)
            {
                return;
            }

            Item = module;

            SaveModuleState();
            SaveModuleConnectorsState();

            behaviour = Item.GetBehaviour<ModuleResizeBehaviour>();

            // The group drag is begun last, after both snapshots are taken.
            multiConnectionGroupDragBehaviour = MultiConnectionGroupDragBehaviour.BeginEdit(CompositionService);
        }

        public void Validate()
        {
            multiConnectionGroupDragBehaviour.Invalidate();
            behaviour?.Validate();
        }

        public override bool IsValid()
        {
            return !multiConnectionGroupDragBehaviour.HasErrors;
        }

        /// <summary>
        /// Ending keeps the live state; commands are built separately by CreateCommands.
        /// </summary>
        protected override void EndToolInternal()
        {
        }

        protected override void CancelToolInternal()
        {
            multiConnectionGroupDragBehaviour.EndEdit(true);
            Restore();
        }

        private void SaveModuleConnectorsState()
        {
            savedEntrySets = new Dictionary<ModuleEntryDocumentItem, PropertySet<ModuleEntryDocumentItem>>();
            foreach (var entry in Item.Children.OfType<ModuleEntryDocumentItem>())
            {
                var set = propertyAccessorProvider.CreatePropertySet<ModuleEntryDocumentItem>();
                // Only Offset is traced, so only entry offsets are restored and turned into
                // commands.
                set.Trace((Expression<Func<ModuleEntryDocumentItem, Vector>>)(item => item.Offset));

                set.Store(entry);
                savedEntrySets.Add(entry, set);
            }
        }

        private void SaveModuleState()
        {
            savedModuleState = propertyAccessorProvider.CreatePropertySet<TDocumentItem>();
            // Only Rect is traced for the module, so size and position are all that is saved and
            // restored.
            savedModuleState.Trace((Expression<Func<TDocumentItem, Rect>>)(item => item.Rect));
            savedModuleState.Store(Item);
        }
    }
}
