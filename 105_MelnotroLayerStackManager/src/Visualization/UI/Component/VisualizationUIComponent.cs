/*
 * Provides the 3D visualization UI component, which creates the layer stack visualizer window for
 * a document. GetVisualizerContent builds the window and sets the document's owner window as its
 * owner. ShowDialog builds the window and shows it.
 */
using System.Collections.Generic;
using System.Windows;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.LayerStackManager.UI.Parts;

namespace Melnotro.LayerStackManager.Visualization.UI.Component
{
    public class VisualizationUIComponent : UIComponentBase<IThreeDVisualizationComponent>, IThreeDVisualizationComponent
    {
        public VisualizationUIComponent(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies) : 
            base(owner, parentContainer, dependencies)
        {
            InitializeComponent();
        }

        protected override void SetupComponentContainer()
        {
        }

        public void ShowDialog(IDIContainer documentUiContainer)
        {
            // Show opens the window modelessly, so this returns at once while the window stays
            // open.
            GetVisualizerContent(documentUiContainer).Show();
        }

        public Window GetVisualizerContent(IDIContainer documentUiContainer)
        {
            var uiService = documentUiContainer.Resolve<IUIService>();

            var visualizerWindow = new LayerStackVisualizerWindow(documentUiContainer);

            // The document's UI service supplies the owner window, so each new visualizer is
            // parented to that document's window.
            uiService.OwnerWindow.SetAsOwnerFor(visualizerWindow);

            return visualizerWindow;
        }
    }
}
