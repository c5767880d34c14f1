namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	/// <summary>
	/// The numeric values run from 0 to 7 in declaration order.
	/// </summary>
	public enum TLayerCategory
	{
		eCategoryNone			= 0,
		eCategorySignalLayers,
		eCategoryInternalPlanes,
		eCategoryMechanicalLayers,
		eCategoryMaskLayers,
		eCategorySilkscreenLayers,
		eCategoryOtherLayers,
		eCategorySystemLayers
	}
}
