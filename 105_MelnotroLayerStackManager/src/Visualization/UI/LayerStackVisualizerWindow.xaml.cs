/*
 * Hosts the 3D layer stack visualizer for one document in its own window. A child of the document
 * container holds per-window services and is attached to the window before the XAML content is
 * built. The window closes itself when the stackup technology of its own document changes, and it
 * releases its message subscriptions when it closes.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf.Services;
using Melnotro.Infrastructure.Wpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.LayerStackManager.Messages;

namespace Melnotro.LayerStackManager.Visualization.UI
{
    public partial class LayerStackVisualizerWindow
    {
        private readonly IDIContainer windowContainer;
        private readonly IMessenger messenger;

        public LayerStackVisualizerWindow()
            : this(null)
        {
        }
        public LayerStackVisualizerWindow(IDIContainer container)
        {
            // Create child container.
            windowContainer = container.CreateChildContainer();

            // Setup window container.
            SetupWindowContainer(windowContainer);

            // Attach SubContainer to the UIContainer.
            UIContainer.SetDIContainer(this, windowContainer);

            // Get IMessenger from parent container.
            messenger = container.TryResolve<IMessenger>();

            // The container is attached before InitializeComponent so that the XAML elements
            // created there can find the window's services.
            InitializeComponent();

            // Register the messaging listener token.
            messenger?.Register<StackupTechnologyChangedMessage>(this, OnStackupTechnologyChangedMessage);
        }

        private void SetupWindowContainer(IDIContainer windowContainer)
        {
            // Each registration is a singleton within this child container, so consumers in this
            // window share one instance, and the UI service reports this window as its owner.
            windowContainer.Configure(config =>
            {
                // Register the UIService with the WindowReference to this window as OwnerWindow.
                config.RegisterType<IUIService, Infrastructure.Wpf.UIService>
                (
                    LifetimePolicy.Singleton,
                    new CtorParameterOverride("ownerWindow", new WindowReference(this))
                );

                config.RegisterType<IInteractiveProcessFactory, InteractiveProcessFactory>
                (
                    LifetimePolicy.Singleton
                );

                config.RegisterType<ILayerStackVisualizer, LayerStackVisualizer>
                (
                    LifetimePolicy.Singleton
                );
            });
        }

        #region StackupTechnologyChanged messaging

        private void OnStackupTechnologyChangedMessage(StackupTechnologyChangedMessage message)
        {
            // A missing view, view model or document along the chain yields null, and the window
            // closes only when the resulting id equals the message's document id.
            if (VisualizerView?.ViewModel?.Document?.DocumentId == message.DocumentId)
            {
                Close();
            }
        }

        #endregion

        private void Window_Closed(object sender, EventArgs e)
        {
            // Unregistering stops messages from reaching a closed window; the view then lets its
            // view model drop its own subscriptions.
            messenger?.Unregister<StackupTechnologyChangedMessage>(this, OnStackupTechnologyChangedMessage);
            VisualizerView.OnWindowClosed();
        }
    }
}
