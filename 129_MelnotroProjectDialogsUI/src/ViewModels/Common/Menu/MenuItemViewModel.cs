/*
 * A clickable menu entry with a header, an optional command, an optional payload object and nested
 * entries. Only Header raises change notifications, since the command and payload are fixed at
 * construction, and the debugger shows the header and visibility.
 */
using System.Diagnostics;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu
{
    [DebuggerDisplay("{Header} | {IsVisible}")]
    public class MenuItemViewModel : MenuItemViewModelBase
    {
        private string header;

        /// <summary>
        /// Typed as MenuItemViewModel, so separators cannot be nested here.
        /// </summary>
        public ObservableCollectionEx<MenuItemViewModel> SubMenuItems { get; } = new ObservableCollectionEx<MenuItemViewModel>();

        public MenuItemViewModel(string header, ICommand command = null)
        {
            Header = header;
            Command = command;
        }

        public MenuItemViewModel(string header, ICommand command, object dto)
            : this(header, command)
        {
            Dto = dto;
        }

        public ICommand Command { get; }

        public string Header
        {
            get => header;
            set => Set(ref header, value);
        }

        public override bool IsSeparator => false;

        public object Dto { get; }
    }
}
