/*
 * Options for inserting layers: the number of layers and whether a dielectric is included.
 */
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Services
{
	public struct InsertOptions
	{
		public InsertOptions(bool includeDielectric, int layerCount)
		{
			IncludeDielectric = includeDielectric;
			LayerCount = layerCount;
		}

		public bool IncludeDielectric { get; set; }
		public int LayerCount { get; set; }
	}
}
