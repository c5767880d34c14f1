/*
 * A polyline schematic entity whose shared data also holds a line width. The width is read from
 * the source object only when that object is an ISch_Wire; for any other source it stays as the
 * new shared data holds it.
 */
using Melnotro.WorkspaceManager.Core;
using Rt_Schematic;
using Rt_Symbol;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialLineSCHEntity : PolyLineSCHEntity
	{
		public SpatialLineSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) : base(aSchObject, true)
		{
			if (!(aSchObject is ISch_Wire iSch_Wire))
			{
				return;
			}
			LineWidth = iSch_Wire.GetState_LineWidth();
		}

		protected override SCHEntitySharedData CreateSharedData()
		{
			return new SpatialLineSCHEntitySharedData();
		}

		protected SpatialLineSCHEntitySharedData SharedData => (SpatialLineSCHEntitySharedData)FSharedData;

		public TSize LineWidth
		{
			get
			{
				return SharedData.LineWidth;
			}
			set
			{
				// An equal width skips UniqueSharedData.
				if (value != LineWidth)
				{
					UniqueSharedData();
					SharedData.LineWidth = value;
				}
			}
		}
	}
}
