/*
 * Tests harness layout coverings by the covering's own point-in-polygon check, ignoring the
 * tolerance; other objects never hit.
 */
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest.Testers
{
	public class HitTesterHarnessCovering : HitTesterGraphicalObject
	{
		public override bool Test(IGraphicalObject graphicalObject, TLocation location, int tolerance)
		{
			if (graphicalObject is ISchHarnessLayoutCovering schHarnessLayoutCovering)
			{
				return schHarnessLayoutCovering.PointInPolygon(location);
			}
			return false;
		}
	}
}
