/*
 * Hits a document only on its border band: the point must be inside the document's own rectangle
 * but outside that rectangle shrunk by the margin.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterDocument : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (graphicalObject is ISchDocument schDocument)
			{
				Basic.TCoordRect rect = schDocument.GetState_OwnBoundingRectangle();
				// The margin is 1 unless reference zones are on; then it is the sheet margin
				// width.
				int margin = 1;
				if (schDocument.GetState_ReferenceZonesOn())
				{
					margin = schDocument.GetState_SheetMarginWidth();
				}
				if (GeometryUtils.LocationInsideRect(location, rect))
				{
					// Top is lowered and Bottom raised, which shrinks the rectangle when Top lies
					// above Bottom. With edges 0 and 1000 and a margin of 20, the inner edges are
					// 20 and 980, so a point at 10 hits and a point at 500 does not.
					rect.Left += margin;
					rect.Bottom += margin;
					rect.Right -= margin;
					rect.Top -= margin;
					return !GeometryUtils.LocationInsideRect(location, rect);
				}
			}
			return false;
		}
	}
}
