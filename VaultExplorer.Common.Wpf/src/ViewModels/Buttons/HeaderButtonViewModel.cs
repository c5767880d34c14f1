using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces.DynamicButtons;

namespace VaultExplorer.Common.Wpf.ViewModels.Buttons
{
    /// <summary>
    /// A button of the folder details header: its id, caption and command. It shows while its
    /// visibility handler allows the state the header was last updated with, else while its command
    /// can run for it (the command's predicate is then the button's visibility).
    /// </summary>
    public class HeaderButtonViewModel : NotifyPropertyChangedBase, IButtonDescriptor
    {
        private object state;

        public string Id { get; set; }

        public string Caption { get; set; }

        public ICommand Command { get; set; }

        public System.Func<IStateDescriptor, bool> IsVisibleHandler { get; set; }

        public bool IsVisible => IsVisibleHandler != null ? IsVisibleHandler(state as IStateDescriptor) : Command?.CanExecute(state) ?? true;

        /// <summary>Takes the header's state and shows or hides the button for it.</summary>
        public void Update(object newState)
        {
            state = newState;
            RaisePropertyChanged(nameof(IsVisible));
        }
    }

    /// <summary>A header button that opens a menu of actions.</summary>
    public class HeaderPopupButtonViewModel : HeaderButtonViewModel
    {
        public ObservableCollection<MenuItemViewModel> ActionsMenu { get; } = new ObservableCollection<MenuItemViewModel>();
    }

    /// <summary>A header popup button shown as an icon (the explorer's add-component menu).</summary>
    public class HeaderIconPopupButtonViewModel : HeaderPopupButtonViewModel
    {
    }
}
