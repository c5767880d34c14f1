/*
 * Code-behind for the visualizer view: it declares which view model type it expects and forwards
 * load and window-close events to that view model.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Visualization.UI.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.LayerStackManager.Visualization.UI.View
{
    public partial class LayerStackVisualizerView
    {
        public LayerStackVisualizerView()
        {
            InitializeComponent();

            ExpectedVMType = typeof(LayerStackVisualizerViewModel);

            // Pairs the constructor parameter name helixViewport with this view's Viewport element
            // for view model creation.
            VMCtorParameterOverrides = new[]
            {
                new CtorParameterOverride("helixViewport", Viewport),
            };
        }

        public LayerStackVisualizerViewModel ViewModel => (LayerStackVisualizerViewModel)DataContext;

        public void OnWindowClosed()
        {
            ViewModel.OnWindowClosed();
        }

        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.OnViewLoaded();
        }
    }
}
