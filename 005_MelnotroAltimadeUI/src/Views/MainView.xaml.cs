/*
 * Hosts the main view model. It loads data once the window's content first renders, and unloads it
 * when the view leaves the tree.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Altimade.UI.Infrastructure.Extensions;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;

namespace Melnotro.Altimade.UI.Views
{
    public partial class MainView
    {
        public MainView(IMainViewModel viewModel)
        {
            // Set before InitializeComponent so bindings resolve against the view model from the
            // start.
            DataContext = viewModel;

            InitializeComponent();

            Focusable = true;
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        private IMainViewModel ViewModel => DataContext as IMainViewModel;

        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this);

            Loaded -= OnViewLoaded;

            var source = PresentationSource.FromVisual((Visual)sender);
            if (source != null)
            {
                // Loading waits for ContentRendered so that LoadData runs after the first frame is
                // drawn.
                source.ContentRendered += OnContentRendered;
            }
        }

        private void OnContentRendered(object sender, EventArgs e)
        {
            this.ContentPresenter?.Focus();
            Keyboard.Focus(this.ContentPresenter);
            ViewModel.LoadData();
        }

        private void OnViewUnloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= OnViewUnloaded;
            this.CommandBindings.Clear();
            ViewModel.UnloadData();
            // After this, ViewModel returns null because it reads DataContext.
            this.DataContext = null;
        }
    }
}
