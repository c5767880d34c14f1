/*
 * Lets an open or closed connection end be dragged through a ConnectionBranchPointDragDrawingTool,
 * either by the mouse or by a host item being moved. Mouse input refreshes the hit-test context,
 * then moves or applies the point. Host-driven dragging calls BeginDragWithHost, then
 * TryDragWithHost for each new position, then EndDragWithHost. Both host entry points start an
 * edit themselves when none is active. Ending the edit turns the tool's result into commands: the
 * pin change, the connection point change measured from its original state, and clearing a system
 * flag on the logical object.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    [Export(typeof(IDrawingItemEditor))]
    internal class ConnectionPointEditor : DrawingToolEditor<ConnectionBranchPointDragDrawingTool>
    {
        /// <summary>
        /// Handed to the tool in InitPage. It stays null when the parameterless constructor, the
        /// one MEF uses for the export, builds the editor.
        /// </summary>
        private readonly PathObstacleDataCache pathObstacleDataCache;

        /// <summary>
        /// Forwarded to EndDrawingTools when the edit ends; true unless changed.
        /// </summary>
        public bool ImplicitTransactions { get; set; } = true;

        public ConnectionPointEditor()
        {
        }

        public ConnectionPointEditor(PathObstacleDataCache pathObstacleDataCache)
        {
            this.pathObstacleDataCache = pathObstacleDataCache;
        }

        /// <summary>
        /// Read only in InitPage, so it must be set before the tool is created.
        /// </summary>
        public bool DragOnly { get; set; }

        public override bool HasEditingStarted
        {
            get
            {
                // A started tool that has not yet changed anything does not count as started
                // editing, so a click without movement is not reported.
                return DrawingTool != null && DrawingTool.IsStarted && DrawingTool.IsChanged;
            }
        }

        public override bool RepeatCreationAfterThisFinishes
        {
            get
            {
                return false;
            }
        }

        public override bool RightMouseClickStopsEditing
        {
            get
            {
                return true;
            }
        }

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            // Only the first editing item is examined. An empty EditingItems makes the indexing
            // throw, and an item of another type becomes null and is rejected below.
            var item = data.EditingItems[0].Item as ConnectionPointDocumentItem;

            return data.IsEditingMode(DrawingItemEditingMode.ControlPointDrag) && item != null && (item.IsClosedEnd || item.IsOpenEnd);
        }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            // The tool receives both the point's branch and the point itself.
            var item = (ConnectionPointDocumentItem)EditingItem;
            var connection = item.BranchItem;

            DrawingTool.SetEditItem(connection, item);
            DrawingTool.StartTool();
        }

        public override void OnEndEdit(bool cancel)
        {
            EndDrawingTools(DrawingTool, PrepareCommands, ImplicitTransactions, cancel);
            base.OnEndEdit(cancel);
        }

        public override bool HasCollisions(bool ignoreChildren = false)
        {
            return DrawingTool.HasCollisions();
        }

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            UpdateContext(cursorLocationInWindow);
            // Mouse handling checks IsValid(false), while the public IsValid passes true. An
            // invalid state consumes the click without applying it.
            if (!DrawingTool.IsValid(false))
            {
                return true;
            }

            // The edit ends only when a started tool reports that the applied point completes it,
            // and it is cancelled if the tool is then invalid.
            if (DrawingTool.IsStarted && DrawingTool.ApplyPoint())
            {
                OnEndEdit(!DrawingTool.IsValid(false));
                return true;
            }

            return true;
        }

        public bool IsValid()
        {
            return DrawingTool.IsValid(true);
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            UpdateContext(cursorLocationInWindow);
            DrawingTool?.MovePoint();

            return true;
        }

        public bool TryDragWithHost(DrawingDocumentItem host, IDrawingDocumentUI ui, Point newPosition)
        {
            // An edit starts only when none is active, wrapping the host's connected connection
            // point as a single ControlPointDrag item, so repeated calls during one drag reuse
            // that edit.
            if (EditingData == null)
            {
                var entry = host.GetConnectionPointConnected();
                OnBeginEdit(new DrawingDocumentEditingData
                {
                    UI = ui,
                    EditingItems = new[]
                    {
                        new DrawingItemEditingData
                        {
                            Item = entry,
                            ItemType = DrawingDocumentItemType.ConnectionPoint
                        }
                    },
                    EditingMode = DrawingItemEditingMode.ControlPointDrag
                });
            }

            // The context is fed the host and its new position instead of mouse hit-test results.
            DrawingToolContext.UpdateContexts(new ItemHostDrawingToolContext(host, newPosition));
            DrawingTool.MovePointWithHost();

            return true;
        }

        public void EndDragWithHost()
        {
            DrawingTool.EndMove();
        }

        public void Validate()
        {
            DrawingTool.Validate();
        }

        public bool BeginDragWithHost(DrawingDocumentItem host, IDrawingDocumentUI ui, Point newPosition)
        {
            if (EditingData == null)
            {
                // Unlike TryDragWithHost, a host that is itself a connection point is used
                // directly instead of looking up its connected point.
                DrawingDocumentItem entry = host.ItemType == DrawingDocumentItemType.ConnectionPoint ? host : host.GetConnectionPointConnected();
                OnBeginEdit(new DrawingDocumentEditingData
                {
                    UI = ui,
                    EditingItems = new[]
                    {
                        new DrawingItemEditingData
                        {
                            Item = entry,
                            ItemType = DrawingDocumentItemType.ConnectionPoint
                        }
                    },
                    EditingMode = DrawingItemEditingMode.ControlPointDrag
                });
            }

            DrawingTool.BeginMovePointWithHost();

            return true;
        }

        protected override void InitPage()
        {
            // InitBehaviors runs after SatisfyImportsOnce, so the tool's imports are already
            // filled when its behaviours are set up.
            DrawingTool = new ConnectionBranchPointDragDrawingTool(EditingPage, DrawingToolContext, pathObstacleDataCache, DragOnly);
            ComponentCompositionService.SatisfyImportsOnce(DrawingTool);
            DrawingTool.InitBehaviors();
        }

        private void PrepareCommands(CommandBuilder commandBuilder)
        {
            // The original state holds the pin the point had when the drag began, so it is read
            // before the point is reset.
            var originalState = DrawingTool.GetResult().GetOriginalState(DrawingTool.EditPoint);

            var from = originalState.GetValue(p => p.PinItem) as ModuleEntryDocumentItem;
            var to = DrawingTool.EditPoint.PinItem as ModuleEntryDocumentItem;
            // The pin move runs from the original pin to the current one. Either is null when it
            // is not a module entry.
            commandBuilder.DragPointToOtherEntry(DrawingTool.EditPoint, from, to, DrawingTool.CreatedPath);
            // Copy the dragged state, restore the original, then record the change from original
            // to dragged as a command.
            var savedState = originalState.Clone(DrawingTool.EditPoint);
            originalState.ApplyTo(DrawingTool.EditPoint);
            commandBuilder.ChangeConnectionPoint(DrawingTool.EditPoint, savedState);
            var entry = DrawingTool.EditPoint.LogicalObject;
            // When the point's logical object is marked as system, the commands also clear that
            // flag and redraw the point.
            if (entry != null && entry.IsSystem)
            {
                commandBuilder.AddPropertyChangeCommand(DrawingTool.EditPoint, p => p.LogicalObject.IsSystem, false);
                commandBuilder.AddInvalidateVisualCommand(DrawingTool.EditPoint);
            }
        }

        private void UpdateContext(Point cursorLocationInWindow)
        {
            var results = HitTests(cursorLocationInWindow, i => DrawingTool == null || DrawingTool.CanBeHitTest(i));

            DrawingToolContext.UpdateContexts(results);
        }
    }
}
