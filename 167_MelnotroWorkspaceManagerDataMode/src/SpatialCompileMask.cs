/*
 * Keeps an axis-aligned rectangle and reports whether schematic objects or line segments lie
 * strictly inside it. SetBoundingRectangle normalizes the corners, and the copy constructor takes
 * the rectangle from a source mask.
 */
using DXP;
using RT_Workspace;
using Rt_Schematic;
using Rt_TreeListAdapter;
using rt_basic;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialCompileMask : Connective
	{
		protected Basic.TCoordRect boundingRectangle { get; private set; }

		public SpatialCompileMask(Connective aSheet)
			: base(aSheet)
		{
			ObjectKind = TWorkspaceObjectId.eIdSpatialCompileMask;
			boundingRectangle = new Basic.TCoordRect(0, 0, 0, 0);
		}

		public SpatialCompileMask(Connective aSourceDocument, Connective aSource)
			: base(aSourceDocument, aSource)
		{
			ObjectKind = TWorkspaceObjectId.eIdSpatialCompileMask;
			boundingRectangle = new Basic.TCoordRect(0, 0, 0, 0);
			if (aSource is SpatialCompileMask sourceMask)
			{
				boundingRectangle = sourceMask.boundingRectangle;
			}
		}

		public override string GetState_TreeDescriptorString()
		{
			return "Spatial Compile Mask";
		}

		/// <summary>
		/// The bounds are strict, so a point on an edge is outside and the initial zero-size
		/// rectangle contains nothing.
		/// </summary>
		protected bool LocationInside(TLocation location)
		{
			return location.X > boundingRectangle.x1 && location.Y > boundingRectangle.y1 && location.X < boundingRectangle.x2 && location.Y < boundingRectangle.y2;
		}

		/// <summary>
		/// Stores corners with x1 &lt;= x2 and y1 &lt;= y2, which LocationInside needs. For
		/// example, x1 = 10 and x2 = 0 become 0 and 10.
		/// </summary>
		public void SetBoundingRectangle(Basic.TCoordRect aRect)
		{
			if (aRect.x2 < aRect.x1)
			{
				RtUtils.Swap(ref aRect.x1, ref aRect.x2);
			}
			if (aRect.y2 < aRect.y1)
			{
				RtUtils.Swap(ref aRect.y1, ref aRect.y2);
			}
			boundingRectangle = aRect;
		}

		/// <summary>
		/// Both bounding-rectangle corners must be strictly inside, and non-graphical objects are
		/// never eliminated.
		/// </summary>
		public bool EliminatesObject(ISch_BasicContainer aSchObject)
		{
			if (!(aSchObject is ISch_GraphicalObject graphicalObject))
			{
				return false;
			}
			TLocation corner = graphicalObject.BoundingRectangle().Location1;
			if (!LocationInside(corner))
			{
				return false;
			}
			corner = graphicalObject.BoundingRectangle().Location2;
			if (!LocationInside(corner))
			{
				return false;
			}
			return true;
		}

		public bool EliminatesLineSegment(TLocation end1, TLocation end2)
		{
			return LocationInside(end1) && LocationInside(end2);
		}

		public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
		{
			return null;
		}

		public override void Export_ToListView(ITree listView)
		{
		}
	}
}
