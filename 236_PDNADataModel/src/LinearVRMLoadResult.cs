/*
 * VRM load result for a linear regulator, labelled "Linear".
 */
namespace PDNA.DataModel
{
	public class LinearVRMLoadResult: VRMLoadResult
	{
		public LinearVRMLoadResult(LinearVRMModel linearVRM)
		{
			this.PinModel = linearVRM;
			this.ModelType = "Linear";
		}
	}
}
