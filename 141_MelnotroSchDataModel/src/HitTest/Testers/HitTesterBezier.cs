/*
 * Tests a point against a cubic Bezier by sampling the curve and checking whether any sample lies
 * within the tolerance, widened by the line width, of the point.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterBezier : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			IBezier bezier = graphicalObject as IBezier;
			if (bezier == null)
			{
				return false;
			}
			// Only IBezier objects are tested; the line-width table entry is added once to the
			// caller's tolerance.
			return TestBezierLine(graphicalObject, location, tolerance + RtSchematicExt.LineWidthArray[(int)bezier.GetState_LineWidth()]);
		}

		private bool TestBezierLine(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (!(graphicalObject is IBasicPolyline basicPolyline))
			{
				return false;
			}
			// The first four vertices are used as the control points; any further vertices are
			// ignored.
			TLocation point0 = basicPolyline.GetState_Vertex(1);
			TLocation point1 = basicPolyline.GetState_Vertex(2);
			TLocation point2 = basicPolyline.GetState_Vertex(3);
			TLocation point3 = basicPolyline.GetState_Vertex(4);
			double step = 0.01;
			// Samples t from 0 in steps of 0.01 and returns on the first sample close enough.
			for (double t = 0.0; t <= 1.0; t += step)
			{
				double t2 = t * t;
				double t3 = t * t2;
				// These are the cubic Bernstein weights: (1-t)^3, 3t(1-t)^2, 3t^2(1-t) and t^3. At
				// t = 0 the sample is point0, and at t = 0.5 the weights are 0.125, 0.375, 0.375
				// and 0.125.
				double x = (0.0 - t3 + 3.0 * t2 - 3.0 * t + 1.0) * (double)point0.X + (3.0 * t3 - 6.0 * t2 + 3.0 * t) * (double)point1.X + (0.0 - 3.0 * t3 + 3.0 * t2) * (double)point2.X + t3 * (double)point3.X;
				double y = (0.0 - t3 + 3.0 * t2 - 3.0 * t + 1.0) * (double)point0.Y + (3.0 * t3 - 6.0 * t2 + 3.0 * t) * (double)point1.Y + (0.0 - 3.0 * t3 + 3.0 * t2) * (double)point2.Y + t3 * (double)point3.Y;
				// The sample is rounded to integer coordinates before the distance is compared.
				if (GeometryUtils.GetDistanceBetweenLocations(new TLocation
				{
					X = (int)Math.Round(x),
					Y = (int)Math.Round(y)
				}, location) <= (double)tolerance)
				{
					return true;
				}
			}
			return false;
		}
	}
}
