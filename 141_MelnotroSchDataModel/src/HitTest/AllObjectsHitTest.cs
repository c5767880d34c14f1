namespace Melnotro.Sch.DataModel.HitTest
{
	/// <summary>
	/// Keeps every object at the location, without accessibility, lock or selection filtering.
	/// </summary>
	public class AllObjectsHitTest : AbstractHitTest
	{
		protected override void GatherHitObjects()
		{
			HitObjects.Clear();
			GetAllObjectsAtHitLocation(HitObjects);
		}
	}
}
