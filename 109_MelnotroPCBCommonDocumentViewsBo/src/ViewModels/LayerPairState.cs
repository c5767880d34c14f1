/*
 * Position of a layer within a pair: single, top or bottom.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public enum LayerPairState
	{
		Single,
		Top,
		Bottom
	}
}
