/*
 * Hosts the view model's browser as an external form inside the control's Host element. The first
 * time the control loads, it runs the view model's command that navigates to project history.
 */
using DXP;
using System.Windows;
using System.Windows.Controls;

namespace ProjectHistory.Views
{
    public partial class BrowserView : UserControl
    {
        private bool initialized;

        public BrowserView(BrowserViewModel browserViewModel)
        {
            InitializeComponent();

            DataContext = browserViewModel;
            new ExternalFormComponent(Host.Child).SetExternalForm((RT_ClientServerInterface.IExternalForm)browserViewModel.Browser);

            Loaded += OnLoaded;
        }

        public BrowserViewModel ViewModel => (BrowserViewModel)DataContext;

        private void OnLoaded(object argSender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, so the flag limits navigation to the first load.
            if (initialized)
                return;
            initialized = true;

            ViewModel.NavigateToProjectHistoryCommand.Execute(null);
        }
    }
}
