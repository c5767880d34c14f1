using System.Windows;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.LayerStackManager.UI.Parts
{
    /// <summary>The optional 3D view of a document's layer stacks (part 105 implements it).</summary>
    public interface IThreeDVisualizationComponent : IComponent
    {
        /// <summary>Shows the 3D view of the document whose UI container is given.</summary>
        void ShowDialog(IDIContainer documentUiContainer);

        /// <summary>The 3D view's window for the document whose UI container is given, owned by its window.</summary>
        Window GetVisualizerContent(IDIContainer documentUiContainer);
    }
}
