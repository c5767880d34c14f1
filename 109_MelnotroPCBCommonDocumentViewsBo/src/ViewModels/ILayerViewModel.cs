/*
 * Layer view model with a model id, a settable visibility and a name.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ILayerViewModel
	{
		uint ModelId { get; }
		bool IsVisible { get; set; }
		string Name { get; }
	}
}
