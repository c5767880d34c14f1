using System.Collections.ObjectModel;
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Wpf.ViewModels.Buttons;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The header panel shown above a folder's details. Its buttons and menus grow with the explorer
    /// parts that add them.
    /// </summary>
    public class FolderDetailsHeaderViewModel : NotifyPropertyChangedBase, IFolderDetailsHeaderView
    {
        /// <summary>
        /// No view of the header is in the tree: the pane shows the view model itself.
        /// </summary>
        public object ViewContent => this;

        /// <summary>The entries of the header's settings menu.</summary>
        public ObservableCollectionEx<MenuItemViewModelBase> SettingsMenuItems { get; } = new ObservableCollectionEx<MenuItemViewModelBase>();

        /// <summary>The header's buttons, in the order added.</summary>
        public ObservableCollection<HeaderButtonViewModel> Buttons { get; } = new ObservableCollection<HeaderButtonViewModel>();

        public void AddActionButton(HeaderButtonViewModel button) => Buttons.Add(button);

        public void AddPopupButtonWithComand(HeaderPopupButtonViewModel button) => Buttons.Add(button);

        /// <summary>Shows or hides each button for the state (null: the view's own state).</summary>
        public void UpdateButtons(object state)
        {
            foreach (var button in Buttons)
            {
                button.Update(state);
            }
        }
    }
}
