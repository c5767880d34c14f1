/*
 * Notification settings window. It gives its view model a reference to itself before binding it as
 * DataContext, and maps IClosable's Closing event and Close onto the window's own. This lets the
 * view model close the window without knowing it is a WPF window.
 */
using System.ComponentModel;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.Views
{
    public partial class NotificationSettingsDialogView : Window, IClosable
    {
        #region Constructor

        public NotificationSettingsDialogView(NotificationSettingsDialogViewModel viewModel)
        {
            InitializeComponent();
            viewModel.SetView(this);
            DataContext = viewModel;
        }

        event CancelEventHandler IClosable.Closing
        {
            add => base.Closing += value;
            remove => base.Closing -= value;
        }

        void IClosable.Close() => base.Close();

        #endregion
    }
}
