/*
 * Hosts a library-health view model's browser control inside a WPF panel. The view binds to a
 * supplied or newly created view model and registers itself as that model's view content. It then
 * hands the browser control to an external form component that wraps the panel's child. When the
 * view model reports that its browser was re-initialized, the new control is handed over again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DXP;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Wpf.ViewModels;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for LibraryHealthView.xaml
    /// </summary>
    public partial class LibraryHealthView : UserControl
    {
        private readonly ExternalFormComponent externalComponent;

        public LibraryHealthView(LibraryHealthViewModel viewModel = null)
        {
            ViewModel = viewModel ?? new LibraryHealthViewModel();
            DataContext = ViewModel;
            InitializeComponent();
            ViewModel.ViewContent = this;
            // This must follow InitializeComponent, because WebAppHostPanel comes from the markup.
            externalComponent = new ExternalFormComponent(WebAppHostPanel.Child);
            externalComponent.SetExternalForm(ViewModel.BrowserControl);
            ViewModel.BrowserReInitialized += ViewModelBrowserReInitialized;
        }

        private void ViewModelBrowserReInitialized(object sender, EventArgs e)
        {
            externalComponent.SetExternalForm(ViewModel.BrowserControl);
        }

        public LibraryHealthViewModel ViewModel { get; }
    }
}
