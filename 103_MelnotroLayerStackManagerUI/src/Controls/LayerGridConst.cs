/*
 * Holds one fixed Guid, exposed as a read-only static property, for the layer grid controls.
 */
namespace Melnotro.LayerStackManager.UI.Controls
{
	using System;

	public static class LayerGridConst
	{
		public static Guid SurfaceFinishEntityTypeId { get; } = new Guid("c3befca0-1ed4-44c1-bd65-1f78fc15dd56");
	}
}
