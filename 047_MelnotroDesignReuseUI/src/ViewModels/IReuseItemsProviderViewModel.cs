/*
 * Contract for a view model that pairs a reuse item provider with a command to open an item and a
 * way to show a snippet's properties.
 */
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using System.Windows.Input;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    public interface IReuseItemsProviderViewModel
    {
        ICommand OpenItemCommand { get; }

        IReuseItemsProvider DataProvider { get; }

        void ShowProperties(ISnippet snippetModel);
    }
}
