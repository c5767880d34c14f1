/*
 * Contract for the top-level view model, which swaps the displayed view and loads or unloads data.
 */
namespace Melnotro.Altimade.UI.Infrastructure.ViewModels;

public interface IMainViewModel
{
	void SetCurrentView(IViewModel viewModel);
	void LoadData();
	void UnloadData();
}
