/*
 * Lets dragging the first or last vertex of a wire carry matching ends of other selected wires
 * along with it. When an interactive polygon-point edit begins, GatherOtherRelatedVertices records
 * each selected wire of the same kind whose end lines up with the dragged end and whose end
 * segment runs the same way. Each update shifts their phantoms by the dragged vertex's delta and
 * redraws them inverted; on goal achieved the same delta is applied to the original wires.
 * selectedVertices is emptied on stop, cancel and dispose, and stop also drops editedVertex and
 * view.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using SCHInterfaces;
using rt_basic;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Robots.MultiWireEditorAssistants;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Robots
{
	public class MultiWiresEditorAssistant : AbstractAssistant
	{
		EditedVertex? editedVertex;
		readonly List<SelectedVertex> selectedVertices = new();
		/// <summary>
		/// Nothing has been drawn before the first update, so that update must not draw over a
		/// previous image.
		/// </summary>
		bool firstDraw;
		TLocation lastDelta;
		ISCH_GraphicalViewInterface? view;

		public MultiWiresEditorAssistant(IAssistantContext context): base(context)
		{
		}

		/// <summary>
		/// The list owns its entries, so each is disposed before being dropped.
		/// </summary>
		void ClearSelectedVertices()
		{
			selectedVertices.ForEach(v => v.Dispose());
			selectedVertices.Clear();
		}

		/// <summary>
		/// Update calls this before and after shifting the phantoms, so the previous inverted image
		/// is drawn over before the new one; the placement mode is restored in finally even if
		/// drawing throws.
		/// </summary>
		void DrawInvertSelectedVertices()
		{
			if (view == null)
			{
				return;
			}
			IWirerManager wirer = context.WirerManager!;
			TLinePlaceMode oldMode = wirer.GetState_PlacementMode();
			try
			{
				wirer.SetState_PlacementMode(TLinePlaceMode.TLinePlaceMode_Draw);
				foreach (SelectedVertex s in selectedVertices)
				{
					view.DrawInverted(s.WirePhantom);
				}
			}
			finally
			{
				wirer.SetState_PlacementMode(oldMode);
			}
		}

		void GatherOtherRelatedVertices()
		{
			ISchDocument? doc = editedVertex?.OriginalWire.GetOwnerDocumentExt();
			if (doc == null)
			{
				return;
			}
			bool vertical = false;
			bool horizontal;
			var unitSystemType = doc.GetState_UnitSystem();
			// Alignment is tested within the internal tolerance for the document's unit system.
			int tolerance = Rt_Schematic.Consts.cSchInternalTolerance[unitSystemType];
			// Horizontal is tested first, so an end segment whose vertices lie within tolerance on
			// both axes counts as horizontal only.
			if (editedVertex!.VertexIndex == 1)
			{
				horizontal = SegmentIsHorizontal(editedVertex.OriginalWire.GetState_Vertex(1), editedVertex.OriginalWire.GetState_Vertex(2), tolerance);
				if (!horizontal)
				{
					vertical = SegmentIsVertical(editedVertex.OriginalWire.GetState_Vertex(1), editedVertex.OriginalWire.GetState_Vertex(2), tolerance);
				}
			}
			else if (editedVertex!.VertexIndex == editedVertex.OriginalWire.GetState_VerticesCount())
			{
				horizontal = SegmentIsHorizontal(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex - 1), tolerance);
				if (!horizontal)
				{
					vertical = SegmentIsVertical(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex - 1), tolerance);
				}
			}
			else
			{
				// An interior vertex has no free end segment, so no other wires follow it.
				return;
			}
			// Candidates are selected wires of the edited wire's kind with at least one segment,
			// excluding the edited wire.
			foreach (IWire wire in SchIterator.GetObjects<IWire>(doc, default(TLookupDepth), new TObjectSet(editedVertex.OriginalWire.GetState_ObjectId())))
			{
				if (wire.GetState_VerticesCount() >= 2 && wire.GetState_Selection() && wire != editedVertex.OriginalWire)
				{
					SelectedVertex? selected = null;
					// Example with tolerance 2: a horizontal end at (100,50) matches a wire whose
					// first vertex is (101,80) and whose first segment runs to (200,80). The first
					// vertex is checked before the last, and at most one vertex per wire is
					// recorded.
					if (horizontal)
					{
						if (SegmentIsVertical(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), wire.GetState_Vertex(1), tolerance) &&
							SegmentIsHorizontal(wire.GetState_Vertex(1), wire.GetState_Vertex(2), tolerance))
						{
							selected = new SelectedVertex(wire, 1, context);
						}
						else if (SegmentIsVertical(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), wire.GetState_Vertex(wire.GetState_VerticesCount()), tolerance) &&
							SegmentIsHorizontal(wire.GetState_Vertex(wire.GetState_VerticesCount()), wire.GetState_Vertex(wire.GetState_VerticesCount() - 1), tolerance))
						{
							selected = new SelectedVertex(wire, wire.GetState_VerticesCount(), context);
						}
					}
					else if (vertical)
					{
						if (SegmentIsHorizontal(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), wire.GetState_Vertex(1), tolerance) &&
							SegmentIsVertical(wire.GetState_Vertex(1), wire.GetState_Vertex(2), tolerance))
						{
							selected = new SelectedVertex(wire, 1, context);
						}
						else if (SegmentIsHorizontal(editedVertex.OriginalWire.GetState_Vertex(editedVertex.VertexIndex), wire.GetState_Vertex(wire.GetState_VerticesCount()), tolerance) &&
							SegmentIsVertical(wire.GetState_Vertex(wire.GetState_VerticesCount()), wire.GetState_Vertex(wire.GetState_VerticesCount() - 1), tolerance))
						{
							selected = new SelectedVertex(wire, wire.GetState_VerticesCount(), context);
						}
					}
					if (selected != null)
					{
						selectedVertices.Add(selected);
					}
				}
			}
		}

		#region AbstractAssistant implementation

		public override bool CanHandleNotification(IAssistantNotification notification)
		{
			return notification is IEditPolygonPointNotification;
		}
		protected override void Handle_InteractiveProcessBegin(IAssistantNotification notification)
		{
			ClearSelectedVertices();
			firstDraw = true;
			lastDelta.X = 0;
			lastDelta.Y = 0;
			view = context.Client!.GetCurrentView() as ISCH_GraphicalViewInterface;
			// Without a wire being edited at a valid 1-based vertex, editedVertex is not set here
			// and later updates do nothing.
			if (notification is not IEditPolygonPointNotification editNotification || editNotification.GetState_OriginalPolygon() is not IWire editedWire ||
				editNotification.GetState_PolygonPhantom() is not IWire editedWirePhantom || !editedWire.GetState_IsInContainer() || editedWire.GetState_VerticesCount() < 2 ||
				editNotification.GetState_VertexIndex() <= 0 || editNotification.GetState_VertexIndex() > editedWire.GetState_VerticesCount())
			{
				return;
			}
			editedVertex = new EditedVertex(editedWire, editNotification.GetState_VertexIndex(), editNotification.GetState_IsReversed(), editedWirePhantom);
			if (editNotification.GetState_VertexIndex() == editedWire.GetState_VerticesCount() || editNotification.GetState_VertexIndex() == 1)
			{
				GatherOtherRelatedVertices();
			}
		}

		protected override void Handle_InteractiveProcessStop(IAssistantNotification notification)
		{
			editedVertex = null;
			ClearSelectedVertices();
			view = null;
		}

		/// <summary>
		/// A zero delta leaves the other wires untouched; otherwise each recorded vertex is moved
		/// on its original wire.
		/// </summary>
		protected override void Handle_InteractiveProcessGoalAchieved(IAssistantNotification notification)
		{
			if (editedVertex == null)
			{
				return;
			}
			TLocation delta = editedVertex.CalcDelta(false);
			if (delta.X == 0 && delta.Y == 0)
			{
				return;
			}
			IRobotManager robotManager = context.RobotManager!;
			foreach (SelectedVertex s in selectedVertices)
			{
				s.ApplyDeltaToOriginalWire(delta, robotManager);
			}
		}

		protected override void Handle_InteractiveProcessCanceled(IAssistantNotification notification)
		{
			ClearSelectedVertices();
		}
		/// <summary>
		/// Order matters: the old inverted image is drawn over, the phantoms are shifted, then
		/// drawn again.
		/// </summary>
		protected override void Handle_InteractiveProcessUpdate(IAssistantNotification notification)
		{
			base.Handle_InteractiveProcessUpdate(notification);
			if (editedVertex == null)
			{
				return;
			}
			TLocation delta = editedVertex.CalcDelta(true);
			lastDelta = delta;
			if (firstDraw)
			{
				firstDraw = false;
			}
			else
			{
				DrawInvertSelectedVertices();
			}
			foreach (SelectedVertex s in selectedVertices)
			{
				s.ApplyDeltaToWirePhantom(delta);
			}
			DrawInvertSelectedVertices();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ClearSelectedVertices();
			}
		}

		#endregion AbstractAssistant implementation

		/// <summary>
		/// Example with tolerance 2: (10,0) and (12,40) count as vertical, (10,0) and (13,40) do
		/// not.
		/// </summary>
		private static bool SegmentIsVertical(TLocation location1, TLocation location2, int tolerance)
		{
			return Math.Abs(location1.X - location2.X) <= tolerance;
		}
		private static bool SegmentIsHorizontal(TLocation location1, TLocation location2, int tolerance)
		{
			return Math.Abs(location1.Y - location2.Y) <= tolerance;
		}
	}
}
