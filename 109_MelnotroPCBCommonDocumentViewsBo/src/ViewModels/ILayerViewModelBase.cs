/*
 * Minimal layer view model contract that exposes only the model id.
 */
using Melnotro.Dxp.Classes.Wpf.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ILayerViewModelBase
	{
		uint ModelId { get; }
	}
}
