/*
 * Describes one entry in the dialog's navigation list: a name, a type and a location, paired with
 * the main pane it shows. InitializeCommand wraps the pane's InitializeAsync in an async command,
 * so a view can trigger loading by binding to it.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.NavigationCategories
{
    public class NavigationCategoryViewModel : NotifyPropertyChangedBase
    {
        public NavigationCategoryViewModel(string name, NavigationCategoryType type, LocationType location, MainPaneBaseViewModel mainPane)
        {
            Name = name;
            Type = type;
            MainPane = mainPane;
            Location = location;
            InitializeCommand = new AsyncCommand(InitializeAsync);
            IsShown = true;
        }

        public string Name { get; }
        public NavigationCategoryType Type { get; }
        public LocationType Location { get; }        
        public MainPaneBaseViewModel MainPane { get; }
        public AsyncCommand InitializeCommand { get; }
        /// <summary>
        /// Starts true. It is a plain auto-property, so changing it raises no change notification.
        /// </summary>
        public bool IsShown { get; set; }

        private Task InitializeAsync()
        {
            return MainPane.InitializeAsync();
        }
        
    }
}
