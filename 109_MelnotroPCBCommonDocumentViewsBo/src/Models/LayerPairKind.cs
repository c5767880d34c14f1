/*
 * Kinds of layer pair; Predefined is 0 and the other fourteen kinds follow from 1 to 14.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models
{
	public enum LayerPairKind
	{
		Predefined = 0,
		Undefined,
		Assembly,
		Coating,
		ComponentCenter,
		ComponentOutline,
		Courtyard,
		Designator,
		Dimensions,
		GluePoints,
		GoldPlating,
		Value,
		ThreeDimensionalBody,
		DiePads,
		Wirebonding
	}
}
