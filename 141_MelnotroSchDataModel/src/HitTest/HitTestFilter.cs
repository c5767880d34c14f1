/*
 * Adapts a hit test to the data iterator's filter interface. An object passes only when its owner
 * is a graphical object that the hit test reports as hit at that object's own tolerance.
 */
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.HitTest
{
	public class HitTestFilter : ISchDataIteratorFilter
	{
		private readonly AbstractHitTest hitTest;

		public HitTestFilter(AbstractHitTest hitTest)
		{
			this.hitTest = hitTest;
		}

		public bool ObjectPassFilter(ISchDataObject argObject)
		{
			bool result = false;
			// Objects whose owner is not an IGraphicalObject never pass.
			if (argObject.GetOwner() is IGraphicalObject graphicalObject)
			{
				result = hitTest.IsObjectHit(graphicalObject, hitTest.ToleranceForObject(graphicalObject));
			}
			return result;
		}
	}
}
