/*
 * Lets a network view model be deleted from the network tree.
 */
namespace PDNAnalyzer.UI.ViewModels;

public interface INetworkTreeManager
{
    void DeleteItem(NetworkViewModel networkViewModel);
}
