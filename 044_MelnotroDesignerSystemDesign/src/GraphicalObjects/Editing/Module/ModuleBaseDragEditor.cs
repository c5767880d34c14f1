/*
 * Moves a whole module or virtual module on its page while the editor is in object-drag mode.
 * OnBeginEdit snapshots the control points and starts a connection-group drag. Each mouse move
 * shifts that snapshot by the snapped cursor offset and carries connections on entry children
 * along. OnEndEdit turns the result into one transaction or cancels it.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

internal abstract class ModuleBaseDragEditor<TDocumentItem, TLogicalItem>
	: DrawingItemEditor<TDocumentItem>
	where TDocumentItem : ModuleBaseDocumentItem<TLogicalItem>
	where TLogicalItem : LogicalObjects.Implementation.ModuleBase
{
	/// <summary>
	/// Filled by the composition container and handed to the connection-group drag behaviour when
	/// an edit begins.
	/// </summary>
	[System.ComponentModel.Composition.Import]
	IComponentCompositionService compositionService;
	/// <summary>
	/// Control point locations when the edit began; every move offsets from these.
	/// </summary>
	ControlPointData[] savedControlPoints;
	MultiConnectionGroupDragBehaviour connectionGroupsDragBehavior;

	public override bool RightMouseClickStopsEditing => true;

	public override bool CanEdit(DrawingDocumentEditingData data)
	{
		return base.CanEdit(data)
			&& data.EditingMode == DrawingItemEditingMode.ObjectDrag;
	}

	public override void OnBeginEdit(DrawingDocumentEditingData data)
	{
		base.OnBeginEdit(data);

		savedControlPoints = EditingItemRenderer.ControlPoints.ToArray();
		connectionGroupsDragBehavior = MultiConnectionGroupDragBehaviour.BeginEdit(compositionService);
	}

	public override void OnEndEdit(bool cancel)
	{
		var actualControlPoints = EditingItemRenderer.ControlPoints.ToArray();
		var hasControlPointChanges = !savedControlPoints.SequenceEqual(actualControlPoints);
		if (hasControlPointChanges)
		{
			// reset control points prior to any history command execution
			EditingItemRenderer.ApplyControlPointLocations(savedControlPoints);
		}

		// The renderer shows the original points again, so the command below records the move from
		// start to final position.
		var commandContext = EditingItemRenderer.DrawingItem.Page.Document.CommandContext;
		commandContext.BeginTransaction();
		try
		{
			// The connection drag is closed inside the same transaction, so connection changes and
			// the item move commit or roll back together.
			connectionGroupsDragBehavior.EndEdit(cancel);

			if (!cancel & hasControlPointChanges)
			{
				var command = new ChangeDocumentItemControlPointsCommand(EditingItem, actualControlPoints, base.EditingData.UI.GetPageRenderer(EditingItemRenderer.DrawingItem.Page));
				commandContext.Execute(command);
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
			// Runs on success, cancel and failure alike, so the drag behaviour and intersection
			// display end with the edit.
			connectionGroupsDragBehavior.Invalidate();

			HideIntersections();
			base.OnEndEdit(cancel);
		}
	}

	public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
	{
		// A second press during the drag cancels the move.
		OnEndEdit(cancel: true);

		return false;
	}

	public override bool OnMouseMove(Point cursorLocationInWindow)
	{
		DrawingHitTestResult hitTestResult = base.EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
		if (!base.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult))
		{
			return false;
		}

		// The cursor is still on the start point, so there is nothing to move, but the event
		// counts as handled.
		if (hitTestResult.PointOnPage == base.ItemEditingData.MouseDraggingStartPointOnPage)
		{
			return true;
		}

		connectionGroupsDragBehavior.BeginDragChildren<ModuleEntryDocumentItem>(Model);

		var pointOnPage = GetPointOnGrid(hitTestResult.PointOnPage, hitTestResult.Page.SheetProperties);
		var draggingStartPoint = GetPointOnGrid(ItemEditingData.MouseDraggingStartPointOnPage, hitTestResult.Page.SheetProperties);
		pointOnPage = GridSnappingSevice.GetPointOnGrid(
			pointOnPage,
			EditingData.UI.DrawingDocument.DocumentOptions.GridSize,
			EditingItemRenderer.DrawingItem.Page.SheetProperties);
		var vectorDelta = pointOnPage - draggingStartPoint;
		// Moves are measured from the snapshot, not the last applied points, so they do not add
		// up. For a snapped start of (10,10) and a cursor at (30,20), every point shifts by
		// (20,10).
		var controlPoints = savedControlPoints.ToArray();

		for (int index = 0; index < controlPoints.Length; index++)
		{
			controlPoints[index] = OffsetControlPoint(controlPoints[index], vectorDelta);
		}
		EditingItemRenderer.ApplyControlPointLocations(controlPoints);
		connectionGroupsDragBehavior.EndDrag();

		return true;
	}

	public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
	{
		DrawingHitTestResult hitTestResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
		// The move is dropped if released off the current page, on a collision, or when the
		// connection drag reports errors.
		var hasCollisions = !IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
						 || HasCollisions(false)
						 || connectionGroupsDragBehavior.HasErrors;

		OnEndEdit(hasCollisions);

		return false;
	}
}
