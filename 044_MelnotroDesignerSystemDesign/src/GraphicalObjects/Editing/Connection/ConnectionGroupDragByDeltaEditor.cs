/*
 * Drives a ConnectionGroupDragDrawingTool to move a connection group's points. Beginning the edit
 * hands the group to the tool and starts it, and each mouse move refreshes the hit-test context
 * and moves the point. A left click applies the point and ends the edit. On end, the tool's result
 * becomes commands: each changed connection point is returned to its original state, and a
 * position-change command carries the dragged position. The tool itself is created in InitPage.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    public class ConnectionGroupDragByDeltaEditor : DrawingToolEditor<ConnectionGroupDragDrawingTool>
    {
        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            // Throws InvalidCastException if the editing item is not a
            // ConnectionGroupDrawingDocumentItem.
            var group = (ConnectionGroupDrawingDocumentItem)EditingItem;
            DrawingTool.SetGroup(group);

            DrawingTool.StartTool();
        }

        private void PrepareCommands(CommandBuilder commandBuilder)
        {
            var result = DrawingTool.GetResult();

            foreach (var point in result.ChangedItems.ConnectionPoints())
            {
                // Copy the dragged state into savedState, then put the point back to its original
                // state, so the move is recorded as a command from the original position to the
                // dragged one rather than left applied.
                var originalState = result.GetOriginalState(point);
                var savedState = originalState.Clone(point);
                originalState.ApplyTo(point);

                commandBuilder.ChangeConnectionPointPosition(point, savedState.GetValue(p => p.Position));
            }

            foreach (var group in result.ChangedItems.ConnectionGroups())
            {
                // Each changed group gets its linked-property visuals invalidated after its points
                // move.
                commandBuilder.AddInvalidateVisualCommand(group, DrawingDocumentItemType.LinkedProperty);
            }
          
        }

        public override void OnEndEdit(bool cancel)
        {
            // Passes false where ConnectionPointEditor passes its ImplicitTransactions flag.
            EndDrawingTools(DrawingTool, PrepareCommands, false, cancel);
            base.OnEndEdit(cancel);
        }

        public override bool HasCollisions(bool ignoreChildren = false)
        {
            return DrawingTool.HasCollisions();
        }

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            UpdateContext(cursorLocationInWindow);
            // While the tool is invalid, the click is consumed (true) without applying a point.
            if (!DrawingTool.IsValid())
            {
                return true;
            }

            // The edit ends only when a started tool reports that the applied point completes it,
            // and it is cancelled if the tool is invalid at that moment.
            if (DrawingTool.IsStarted && DrawingTool.ApplyPoint())
            {
                OnEndEdit(!DrawingTool.IsValid());
                return true;
            }

            return true;
        }

        protected override void InitPage()
        {
            DrawingTool = new ConnectionGroupDragDrawingTool(EditingPage, DrawingToolContext);
            ComponentCompositionService.SatisfyImportsOnce(DrawingTool);
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            UpdateContext(cursorLocationInWindow);
            DrawingTool?.MovePoint();

            return true;
        }

        public void Validate()
        {
            DrawingTool.Validate();
        }

        private void UpdateContext(Point cursorLocationInWindow)
        {
            // With no tool yet, every hit item counts; otherwise the tool's CanBeHitTest filters
            // the hits.
            var results = HitTests(cursorLocationInWindow, i => DrawingTool == null || DrawingTool.CanBeHitTest(i));

            DrawingToolContext.UpdateContexts(results);
        }
    }
}
