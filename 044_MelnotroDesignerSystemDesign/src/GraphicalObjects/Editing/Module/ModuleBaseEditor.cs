/*
 * Resizes a module or virtual module by dragging one of its control points in control-point-drag
 * mode. OnBeginEdit snapshots the points and starts a ModuleDrawingTool on the item. Each mouse
 * move locks onto the first dragged point, offsets it from the snapshot and passes the four points
 * as a rectangle to the tool. On button release the edit either commits through the tool's
 * commands or cancels, and OnEndEdit refreshes the item and validates the tool either way.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Tools.Snapping;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Layout;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;
using System;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

internal abstract class ModuleBaseEditor<TDocumentItem, TLogicalItem>
	: DrawingItemEditor<TDocumentItem>
	where TDocumentItem : ModuleBaseDocumentItem<TLogicalItem>
	where TLogicalItem : LogicalObjects.Implementation.ModuleBase
{
	[System.ComponentModel.Composition.Import]
	IComponentCompositionService componentCompositionService;

	/// <summary>
	/// Index of the point being resized. It is set by the first mouse move and cleared at each
	/// begin, so a drag cannot switch points midway.
	/// </summary>
	int? controlPointIndex;
	ModuleDrawingTool<TDocumentItem, TLogicalItem> moduleDrawingTool;
	/// <summary>
	/// Control points when the edit began; moves offset from these, and OnEndEdit compares against
	/// them.
	/// </summary>
	ControlPointData[] savedControlPoints;

	public override bool CanEdit(DrawingDocumentEditingData data)
	{
		return base.CanEdit(data)
			&& data.EditingMode == DrawingItemEditingMode.ControlPointDrag;
	}

	public override void OnBeginEdit(DrawingDocumentEditingData data)
	{
		base.OnBeginEdit(data);

		savedControlPoints = EditingItemRenderer.ControlPoints.ToArray();
		controlPointIndex = null;

		moduleDrawingTool = new ModuleDrawingTool<TDocumentItem, TLogicalItem>(
			Model!.Page);

		// The tool is created with new rather than composed, so its imports must be filled before
		// StartEdit.
		componentCompositionService.SatisfyImportsOnce(moduleDrawingTool);
		moduleDrawingTool.StartEdit(Model);
	}

	/// <summary>
	/// Handed to ExecuteInCurrentContext: commits by letting the tool add its commands to the
	/// builder, otherwise cancels the tool.
	/// </summary>
	void ExecuteEndEditAction(CommandBuilder commandBuilder, bool cancel)
	{
		if (!cancel)
		{
			moduleDrawingTool.CreateCommands(commandBuilder);
		}
		else
		{
			moduleDrawingTool.CancelTool();
		}
	}

	public override void OnEndEdit(bool cancel)
	{
		try
		{
			var actualControlPoints = EditingItemRenderer.ControlPoints.ToArray();

			// Nothing changed and not cancelled: this returns early, but the finally block still
			// refreshes, validates and ends the edit.
			if (cancel is false && savedControlPoints.SequenceEqual(actualControlPoints))
			{
				return;
			}

			if (cancel)
			{
				moduleDrawingTool.CancelTool();
			}

			ExecuteInCurrentContext(ExecuteEndEditAction, cancel);
		}
		finally
		{
			Model.InvalidateVisual();

			HideIntersections();

			moduleDrawingTool.Validate();

			base.OnEndEdit(cancel);
		}
	}

	public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
	{
		return false;
	}

	/// <summary>
	/// Finds the closest point snap within the snapping distance, ignoring the edited item.
	/// Vertices, line centers and circle centers each count only when their option is on. Returns
	/// null when snapping is off.
	/// </summary>
	private DrawingSnapPrimitive? GetSnapPoint(DrawingHitTestResult hitTestResult)
	{
		if (Model.Document.DocumentOptions.SnapEnabled is false)
		{
			return null;
		}

		var options = Model.Document.DocumentOptions;
		var snapPoints = hitTestResult.PageRenderer.GetClosestSnap(
			hitTestResult.PointOnPage,
			Model.Document.DocumentOptions.SnappingDistance,
			i => i != Model,
			(i, s) =>
				s.SnapType == DrawingSnapType.Point
					&& ((options.SnapToVertices && s.SnapDesignation == DrawingSnapDesignation.None)
						|| (options.SnapToLineCenters && s.SnapDesignation == DrawingSnapDesignation.LineCenter)
						|| (options.SnapToCircleCenters && s.SnapDesignation == DrawingSnapDesignation.CircleCenter)),
			out _);

		return snapPoints;
	}

	public override bool OnMouseMove(Point cursorLocationInWindow)
	{
		DrawingHitTestResult hitTestResult = base.EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
		if (!base.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult))
		{
			return false;
		}

		if (hitTestResult.PointOnPage == base.ItemEditingData.MouseDraggingStartPointOnPage)
		{
			return true;
		}

		// A move with no dragged control point, or with a different point than the one locked
		// first, is not handled.
		var draggedControlPointIndex = base.ItemEditingData.MouseDraggingControlPointIndex;
		if (!draggedControlPointIndex.HasValue
			|| (controlPointIndex.HasValue && controlPointIndex.Value != draggedControlPointIndex.Value))
		{
			return false;
		}

		controlPointIndex ??= draggedControlPointIndex;
		var index = controlPointIndex.Value;
		var pointOnPage = GetPointOnGrid(hitTestResult.PointOnPage, hitTestResult.Page.SheetProperties);
		var controlPointLocation = savedControlPoints[index].Location;
		// Only the dragged point moves, from its saved location. If saved point 2 is at (100,50)
		// and the grid-snapped cursor at (120,60), the delta is (20,10).
		var vectorDelta = pointOnPage - controlPointLocation;
		var controlPoints = savedControlPoints.ToArray();
		controlPoints[index] = OffsetControlPoint(controlPoints[index], vectorDelta);

		// Indexes 0 to 3 are read, so the item needs at least four control points. Active marks
		// the dragged one before the points become a rectangle.
		var resizePoints = new[]
		{
			new ControlPointData
			{
				Index = 0,
				Location = controlPoints[0].Location,
				Active = index == 0
			},
			new ControlPointData
			{
				Index = 1,
				Location = controlPoints[1].Location,
				Active = index == 1
			},
			new ControlPointData
			{
				Index = 2,
				Location = controlPoints[2].Location,
				Active = index == 2
			},
			new ControlPointData
			{
				Index = 3,
				Location = controlPoints[3].Location,
				Active = index == 3
			},
		};

		return moduleDrawingTool.Resize(resizePoints.ToRect(), index);
	}

	public override bool RightMouseClickStopsEditing => true;

	public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
	{
		// A collision or an invalid tool cancels and returns true; otherwise the resize commits
		// and returns false.
		if (HasCollisions(false)
			|| !moduleDrawingTool.IsValid())
		{
			OnEndEdit(cancel: true);
			return true;
		}

		OnEndEdit(cancel: false);
		return false;
	}

	public override bool DocumentDeactivationStopsEditing => false;

	public override bool NeedsMouseCapture => false;

	public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
	{
		return GetSnapPoint(hitTestResult) != null;
	}
}
