/*
 * Declares view navigation with a loading flag that defaults to false.
 */
namespace Melnotro.LayerStackManager.Module;

public interface INavigatableView
{
    void NavigateToView(bool isLoading = false);
}
