using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Wpf.ViewModels
{
    /// <summary>
    /// A main tab of the explorer (the folders tab, a plug-in's tab): its name and view, its two
    /// headers (the plug-in header and the folder details header, which shows the current view's
    /// header), whether it is the selected tab, its layout and the details' height, and the
    /// navigation command of a path typed while it is selected.
    /// </summary>
    public abstract class AbstractMainTabModel : NotifyPropertyChangedBase, INavigationUrlGenerator
    {
        private string displayNameTab;
        private object mainTabView;
        private bool isActive;
        private MainTabViewMode viewMode;
        private int detailsHeight;

        public string DisplayNameTab
        {
            get => displayNameTab;
            set => Set(ref displayNameTab, value);
        }

        public object MainTabView
        {
            get => mainTabView;
            set => Set(ref mainTabView, value);
        }

        public MainTabHeaderViewModel PluginHeader { get; } = new MainTabHeaderViewModel();

        public MainTabHeaderViewModel FolderDetailsHeader { get; } = new MainTabHeaderViewModel { IsVisible = true };

        public bool IsActive
        {
            get => isActive;
            set => Set(ref isActive, value);
        }

        public MainTabViewMode ViewMode
        {
            get => viewMode;
            set => Set(ref viewMode, value);
        }

        public int DetailsHeight
        {
            get => detailsHeight;
            set => Set(ref detailsHeight, value);
        }

        /// <summary>Whether the path box shows the tab's path as breadcrumbs.</summary>
        public virtual bool IsBreadcrumpsSupported => false;

        public abstract string GenerateNavigationUrl(string visiblePath = "");
    }

    /// <summary>A header of a main tab: whether it shows, and the view it holds.</summary>
    public class MainTabHeaderViewModel : NotifyPropertyChangedBase
    {
        private bool isVisible;
        private IView context;

        public bool IsVisible
        {
            get => isVisible;
            set => Set(ref isVisible, value);
        }

        public IView Context
        {
            get => context;
            set => Set(ref context, value);
        }
    }
}
