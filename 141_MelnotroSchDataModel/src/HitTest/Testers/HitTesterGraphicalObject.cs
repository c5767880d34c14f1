/*
 * Provides the default hit test: the point must fall inside the object's bounding rectangle, which
 * is widened for selected objects so that their handles also count. Subclasses call Test first as
 * a quick reject or use it as their fallback.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterGraphicalObject
	{
		/// <summary>
		/// The reduced bounding-rectangle calculator is reused for every object without its own
		/// rectangle; each Test call resets it to the object being tested.
		/// </summary>
		public IBoundingRectangle BoundingRectangle { get; set; }

		public HitTesterGraphicalObject()
		{
			Rt_Schematic.TObjectSet tObjectSet = default(Rt_Schematic.TObjectSet);
			BoundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eReducedBoundingRectangle, null, ref tObjectSet);
		}

		public virtual bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			Basic.TCoordRect rect;
			if (graphicalObject.HasOwnBoundingRectangle())
			{
				rect = graphicalObject.GetState_OwnBoundingRectangle();
			}
			else
			{
				BoundingRectangle.SetState_Object(graphicalObject);
				rect = BoundingRectangle.Calculate();
			}
			// The corners are normalized first so that the expansion and the containment check
			// work on an ordered rectangle.
			GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);
			if (graphicalObject.GetState_Selection())
			{
				ISchDocument ownerDocumentExt = graphicalObject.GetOwnerDocumentExt();
				if (ownerDocumentExt != null)
				{
					ISCH_DocumentInterface serverDocument = ownerDocumentExt.ServerDocument();
					if (serverDocument != null)
					{
						int handleMargin = 0;
						ISCH_GraphicalViewInterface graphicalView = serverDocument.GetFirstGraphicalView();
						if (graphicalView != null)
						{
							// With a corrected handle size of 8, the margin is 8/2+2 = 6 on every
							// side. Without a graphical view the margin stays 0.
							handleMargin = graphicalView.GetState_CorrectedHandleSize() / 2 + 2;
						}
						rect.Left -= handleMargin;
						rect.Right += handleMargin;
						rect.Top += handleMargin;
						rect.Bottom -= handleMargin;
					}
				}
			}
			return GeometryUtils.LocationInsideRect(location, rect);
		}
	}
}
