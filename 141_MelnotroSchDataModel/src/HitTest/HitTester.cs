/*
 * Answers a single-object hit query at (x, y). It returns eHitTest_NoAction for a null object,
 * otherwise runs an AllObjectsHitTest on that object and returns eSimpleHit when it finds any hit.
 */
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest
{
	public class HitTester : ISCHHitTester
	{
		public THitTestResult GetState_HitTestResult(IGraphicalObject graphicalObject, int x, int y)
		{
			THitTestResult result = THitTestResult.eHitTest_NoAction;
			if (graphicalObject == null)
			{
				return result;
			}
			TLocation hitLocation = new TLocation
			{
				X = x,
				Y = y
			};
			AllObjectsHitTest allObjectsHitTest = new AllObjectsHitTest();
			allObjectsHitTest.SetBaseContext(graphicalObject, hitLocation);
			// Only these two results are produced here; edge, corner or handle results never come
			// from this tester.
			if (allObjectsHitTest.HitObjectsCount() > 0)
			{
				result = THitTestResult.eSimpleHit;
			}
			return result;
		}
	}
}
