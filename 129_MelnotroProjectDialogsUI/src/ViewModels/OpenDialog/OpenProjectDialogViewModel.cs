using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog
{
    /// <summary>
    /// The open (and choose) project dialog: its places, the pane of the one selected and what is
    /// selected in it; the panes' column layouts are the user's settings.
    /// </summary>
    public class OpenProjectDialogViewModel : NotifyPropertyChangedBase
    {
        public OpenProjectDialogViewModel(NavigationPaneViewModel navigationPane, ISelectedItemManagerViewModel selectedItemManager)
        {
            NavigationPane = navigationPane;
            SelectedItemManager = selectedItemManager;
        }

        public NavigationPaneViewModel NavigationPane { get; }

        public ISelectedItemManagerViewModel SelectedItemManager { get; }

        /// <summary>Loads the panes' layouts and selects the category asked for (else the first one shown), which loads its pane.</summary>
        public void LoadUISettings(string focusedCategory)
        {
            foreach (var category in NavigationPane.Categories)
                category.MainPane.LoadUISettings();
            NavigationPane.SelectedCategory = NavigationPane.Find(focusedCategory)
                ?? NavigationPane.Categories.FirstOrDefault(c => c.IsShown);
        }

        public void SaveUISettings()
        {
            foreach (var category in NavigationPane.Categories)
                category.MainPane.SaveUISettings();
        }
    }
}
