/*
 * Presents one reuse data provider as a tree of folders, with a current folder for the
 * breadcrumbs. Initialize subscribes to the provider's change event and starts an asynchronous
 * refresh, and each change starts another. Each refresh's callback rebuilds the root folders and
 * re-selects the previously shown folder by its path. Cleanup undoes the subscription and cancels
 * any refresh in flight, so the two calls belong in pairs. Selecting a breadcrumb and opening a
 * folder item both just set the active node.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.UI.ViewModels.PanelTree;
using Melnotro.DesignReuse.UI.Views.Controls;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// One data provider in the panel: its folder tree (one root folder for each of the
    /// provider's root folders), loaded when initialized and again when its items change, and the
    /// folder the breadcrumbs show.
    /// </summary>
    public class ReuseItemsProviderViewModel : NotifyPropertyChangedBase, IReuseItemsProviderViewModel, IBreadcrumbsProvider
    {
        private readonly IDesignReuseUIService uiService;
        private IBreadcrumbsNode activeNode;

        public static ReuseItemsProviderViewModel Create(IReuseItemsProvider provider, IDesignReuseUIService uiService) => new(provider, uiService);

        private ReuseItemsProviderViewModel(IReuseItemsProvider provider, IDesignReuseUIService uiService)
        {
            DataProvider = provider;
            this.uiService = uiService;
            SelectNodeCommand = new RelayCommand<IBreadcrumbsNode>(node => ActiveNode = node);
            // Items that are not folders are ignored, so opening any other tree item leaves the
            // active node unchanged.
            OpenItemCommand = new RelayCommand<TreeItemBaseViewModel>(item =>
            {
                if (item is FolderViewModel folder)
                    ActiveNode = folder;
            });
        }

        public IReuseItemsProvider DataProvider { get; }

        public ObservableCollectionEx<FolderViewModel> RootFolders { get; } = new ObservableCollectionEx<FolderViewModel>();

        public string DisplayName => DataProvider.Name;

        public ConnectionType ProviderConnectionType => DataProvider.ConnectionType;

        public IBreadcrumbsNode ActiveNode
        {
            get => activeNode;
            set => Set(ref activeNode, value);
        }

        public ICommand SelectNodeCommand { get; }

        public ICommand OpenItemCommand { get; }

        /// <summary>
        /// Compares by reference: a different provider object with the same name or data does not
        /// count as this provider.
        /// </summary>
        public bool IsProvider(IReuseItemsProvider provider) => ReferenceEquals(DataProvider, provider);

        public void Initialize()
        {
            // Calling Initialize twice without Cleanup subscribes the handler twice, so each
            // change would start two refreshes.
            DataProvider.ReuseItemChanged += OnReuseItemChanged;
            Refresh();
        }

        public void Cleanup()
        {
            DataProvider.ReuseItemChanged -= OnReuseItemChanged;
            DataProvider.CancelRefreshProviderData();
        }

        public void ShowProperties(ISnippet snippetModel)
        {
            // A null snippet is ignored rather than opening an empty dialog.
            if (snippetModel == null)
                return;

            uiService.ShowSnippetPropertiesDialog(snippetModel.Name, snippetModel.Description, snippetModel.DataFullFileName, snippetModel.Kind, DataProvider);
        }

        private void OnReuseItemChanged(object sender, ReuseItemChangedEventArgs e) => Refresh();

        private void Refresh()
        {
            DataProvider.AsyncRefreshProviderData(false, (provider, isSuccess, errorMessage) =>
            {
                // On failure the old folder tree and active node stay as they were, and the error
                // message is not shown here.
                if (!isSuccess)
                    return;

                // The folder shown before the refresh is shown again when it still exists.
                var activePath = (ActiveNode as FolderViewModel)?.AbsolutePath;
                // The folders are rebuilt as new view model instances, so the old active node
                // object no longer belongs to the tree; that is why its path was captured first,
                // to be looked up again.
                RootFolders.ReplaceAllSuppressChangeEvents(DataProvider.ReuseItemsFolders.Select(folder => FolderViewModel.Create(this, null, folder)));
                // Fallback order: the first root that matches the path itself or contains a folder
                // with it, then the root marked default, then the first root, and with no roots at
                // all, null.
                ActiveNode = RootFolders.Select(root => root.AbsolutePath.SameText(activePath) ? root : root.FindFolderByPath(activePath)).FirstOrDefault(f => f != null)
                             ?? (IBreadcrumbsNode)RootFolders.FirstOrDefault(f => f.IsDefault) ?? RootFolders.FirstOrDefault();
            });
        }
    }
}
