/*
 * Result codes for a layer number check: no error, in use, or out of range.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	public enum NumberValidationCodeEnum
	{
		LayerNoError,
		LayerInUsed,
		LayerOutOfRange
	}
}
