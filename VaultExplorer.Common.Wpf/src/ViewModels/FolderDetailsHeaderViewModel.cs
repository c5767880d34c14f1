using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.DynamicButtons;
using VaultExplorer.Common.Wpf.ViewModels.Buttons;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The header panel shown above a folder's details. Its buttons and menus grow with the explorer
    /// parts that add them.
    /// </summary>
    public class FolderDetailsHeaderViewModel : NotifyPropertyChangedBase, IFolderDetailsHeaderView, IComponentHeader, IFolderDetailsSettings
    {
        private object state;

        /// <summary>
        /// No view of the header is in the tree: the pane shows the view model itself.
        /// </summary>
        public object ViewContent => this;

        /// <summary>The entries of the header's settings menu.</summary>
        public ObservableCollectionEx<MenuItemViewModelBase> SettingsMenuItems { get; } = new ObservableCollectionEx<MenuItemViewModelBase>();

        /// <summary>The header's buttons, in the order added (the view's own and those the explorer adds).</summary>
        public ObservableCollection<IButtonDescriptor> Buttons { get; } = new ObservableCollection<IButtonDescriptor>();

        /// <summary>The state the buttons were last shown for.</summary>
        public object State
        {
            get => state;
            private set => Set(ref state, value);
        }

        public IComponentHeader ComponentHeader => this;

        public IFolderDetailsSettings Settings => this;

        /// <summary>No file of the tree raises it (the views' settings menus set their own modes).</summary>
        public event System.EventHandler<FolderSettingsEventArgs> OnViewChanged;

        public void AddActionButton(HeaderButtonViewModel button) => Buttons.Add(button);

        public void AddPopupButtonWithComand(HeaderPopupButtonViewModel button) => Buttons.Add(button);

        public void AddButton(IButtonDescriptor button) => Buttons.Add(button);

        /// <summary>Shows or hides each button for the state (null: the view's own state).</summary>
        public void UpdateButtons(object state)
        {
            State = state;
            foreach (var button in Buttons.OfType<HeaderButtonViewModel>())
            {
                button.Update(state);
            }
        }

        void IComponentHeader.UpdateButtons(IStateDescriptor state) => UpdateButtons(state);
    }
}
