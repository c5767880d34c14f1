/*
 * Concrete renderer for items holding a Module. It adds nothing to the generic module renderer and
 * only passes the item and page renderer to the base.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    internal sealed class ModuleDrawingItemRenderer : ModuleBaseDrawingItemRenderer<Module>
    {
        public ModuleDrawingItemRenderer(ModuleBaseDocumentItem<Module> module, IDrawingPageRenderer pageRenderer)
            : base(module,pageRenderer)
        {
        }
    }
}
