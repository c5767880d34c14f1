/*
 * Top-level view model that holds the content views, the one currently shown, a theme name, a
 * loaded flag and a command proxy manager. It loads and unloads data synchronously.
 */
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;

namespace Melnotro.VariantManager.UI.ViewModels
{
    public interface IMainViewModel
    {
        string CurrentUiTheme { get; set; }

        bool IsLoaded { get; set; }

        IContentViewModel CurrentView { get; set; }

        ObservableCollectionEx<IContentViewModel> Views { get; }

        ICommandProxyManager CommandProxy { get; }
        
        void LoadData();

        void UnloadData();
    }
}
