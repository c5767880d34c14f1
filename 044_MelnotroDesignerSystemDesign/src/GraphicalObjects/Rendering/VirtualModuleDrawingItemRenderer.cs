/*
 * Renders a virtual module by specializing the shared module renderer for VirtualModule items; the
 * constructor passes the item and the page renderer to the base and adds no behavior.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
internal sealed class VirtualModuleDrawingItemRenderer : ModuleBaseDrawingItemRenderer<VirtualModule>
{
    public VirtualModuleDrawingItemRenderer(
        ModuleBaseDocumentItem<VirtualModule> module,
        IDrawingPageRenderer pageRenderer)
        : base(module, pageRenderer)
    {
    }
}
