/*
 * Hosts a project-details view model's browser control in a WPF panel. The view binds to a
 * supplied or new view model and registers itself as that model's view content. It passes the
 * browser control once to an external form component that wraps the panel's child. Later
 * replacement of the browser control is not tracked.
 */
using System.Windows;
using System.Windows.Controls;
using DXP;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Wpf.ViewModels;

namespace VaultExplorer.Wpf.Views
{
    /// <summary>
    /// Interaction logic for ProjectDetailsView.xaml
    /// </summary>
    public partial class ProjectDetailsView : UserControl
    {
        private readonly ExternalFormComponent externalComponent;

        public ProjectDetailsView(ProjectDetailsViewModel viewModel = null)
        {
            ViewModel = viewModel ?? new ProjectDetailsViewModel();
            DataContext = ViewModel;
            InitializeComponent();
            ViewModel.ViewContent = this;
            // This needs InitializeComponent to have run first, because WebAppHostPanel comes from
            // the markup.
            externalComponent = new ExternalFormComponent(WebAppHostPanel.Child);
            externalComponent.SetExternalForm(ViewModel.BrowserControl);
        }

        public ProjectDetailsViewModel ViewModel { get; }
    }
}
