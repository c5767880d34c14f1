/*
 * Gathers every object at the hit location, with no accessibility or on-top handling. The pin and
 * cross-select contexts reduce to the plain filtered context, and the handle context ignores the
 * view it is given, so HitObjects is filled directly from the raw location query.
 */
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest
{
	public class AllObjectsHitTest : AbstractHitTest
	{
		public override void SetGriddedCursorContext(IGraphicalObject graphicalObject, TLocation location, bool argGriddedCursor)
		{
			// Uses this class's SetBaseContext before storing the gridded-cursor flag, so the flag
			// set here is not reset by that call.
			SetBaseContext(graphicalObject, location);
			GriddedCursor = argGriddedCursor;
		}

		public override void SetFiltered_IncludePinsContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
			=> SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);

		public override void SetFiltered_IncludePinsForCrossSelectContext(IGraphicalObject graphicalObject, TLocation location, ref TObjectSet objectSet, ref TObjectSet parentObjectSet)
			=> SetFilteredContext(graphicalObject, location, ref objectSet, ref parentObjectSet);

		public override void SetUseHandleContext(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
			=> SetBaseContext(graphicalObject, location);

		protected override void GatherHitObjects()
		{
			HitObjects.Clear();
			GetAllObjectsAtHitLocation(HitObjects);
		}
	}
}
