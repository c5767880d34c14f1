/*
 * Base for the covering edit commands on a harness layout drawing. The constructor rejects other
 * documents, takes the edited object as a covering (possibly null) and computes all covering trees
 * once. Each mouse move reads the gridded cursor into CurrentLocation and writes it back as the
 * view cursor.
 */
#nullable enable

using System;
using System.Linq;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.ObjectsCoverer
{
	public abstract class GraphicallyEditCovering : GraphicallyEditLocationNotifyViewsCmd
	{
		/// <summary>
		/// Snap radius around a segment, in document coordinate units.
		/// </summary>
		protected const int MaxDistanceToSegment = 5000000;

		protected readonly ISchHarnessLayoutCovering? Covering;
		protected readonly CoveringTree[] Trees;
		protected readonly ISchHarnessLayoutDrawing LayoutDrawing;

		protected TLocation CurrentLocation { get; set; }

		/// <summary>
		/// Starts at (-1,-1) so the first real move normally counts as a new position.
		/// </summary>
		protected TLocation InternalLastLocation { get; set; } = new() { X = -1, Y = -1 };

		protected GraphicallyEditCovering(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
			: base(schView, handleToObject)
		{
			LayoutDrawing = (SchDocument as ISchHarnessLayoutDrawing)!;
			if (LayoutDrawing is null)
				throw new NotSupportedException("Objects Coverer can be only run on Harness Layout Diagram");
			Covering = handleToObject as ISchHarnessLayoutCovering;

			var calculator = new CoveringTreeCalculator(LayoutDrawing);
			Trees = calculator.CollectTrees().ToArray();
		}

		public override void OnMouseMove(TLocation point)
		{
			base.OnMouseMove(point);

			SchView.GetLogicalCursorPos();
			CurrentLocation = SchView.GetState_GriddedCursor();

			SchView.SetState_CursorX(CurrentLocation.X);
			SchView.SetState_CursorY(CurrentLocation.Y);
		}

		/// <summary>
		/// Returns the first node if it equals the target, otherwise the last node, without
		/// checking it; the path must be non-empty.
		/// </summary>
		protected Node GetRealNodeFromPath(Node[] path, Node? targetNode)
		{
			var node = path[0];
			if (!Equals(node, targetNode))
				node = path[^1];
			return node;
		}
	}
}
