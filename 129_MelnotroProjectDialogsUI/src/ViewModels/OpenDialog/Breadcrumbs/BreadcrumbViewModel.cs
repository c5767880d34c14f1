/*
 * One clickable breadcrumb. It holds a folder and a display name, and its command asks the
 * navigator to move to that folder.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Breadcrumbs
{
    public class BreadcrumbViewModel : NotifyPropertyChangedBase
    {
        protected BreadcrumbNavigatorViewModel BreadrampsNavigator { get; }

        public IFolderViewModel Folder { get; }

        public string Name { get; }

        public ICommand Command { get; }

        public bool IsEnabled => Folder != null;

        internal BreadcrumbViewModel(BreadcrumbNavigatorViewModel navigator, IFolderViewModel folder, string name = null)
        {
            // A navigator is required because Open always goes through it.
            BreadrampsNavigator = navigator ?? throw new ArgumentNullException(nameof(navigator));
            // Null folders are accepted here, so IsEnabled is false for instances built without a
            // folder.
            Folder = folder;
            // An explicit name wins, otherwise the folder's name is used; with neither, Name is
            // null.
            Name = name ?? folder?.Name;
            Command = new AsyncCommand(Open, canBeCanceled: false);
        }

        private Task Open()
        {
            return BreadrampsNavigator.NavigateTo(Folder);
        }
    }
}
