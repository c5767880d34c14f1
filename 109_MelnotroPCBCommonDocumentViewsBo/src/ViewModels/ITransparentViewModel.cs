/*
 * View model with a settable float transparency.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ITransparentViewModel
	{
		float Transparency { get; set; }
	}
}
