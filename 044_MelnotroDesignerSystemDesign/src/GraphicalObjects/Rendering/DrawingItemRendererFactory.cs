/*
 * Maps a page item to the renderer that draws it. The class is exported through MEF under
 * IDrawingItemRendererFactory. CreateRendererForDrawingItem chooses a concrete renderer from the
 * item's ItemType tag and casts the item to the matching document class. It then has the page's
 * composition service satisfy the renderer's imports and calls OnRendererInitialized, in that
 * order, before returning the renderer.
 */
using System;
using System.ComponentModel.Composition;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Callouts;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Note;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    /// <summary>
    /// The Export attribute registers this class with MEF as the IDrawingItemRendererFactory
    /// contract. The class holds no state, so one shared instance can serve any number of pages.
    /// </summary>
    [Export(typeof(IDrawingItemRendererFactory))]
    public class DrawingItemRendererFactory : IDrawingItemRendererFactory
    {
        /// <summary>
        /// Neither argument is checked for null. A null item fails at item.ItemType, and a null
        /// pageRenderer is passed into the renderer constructor and later dereferenced for its
        /// composition service.
        /// </summary>
        public IDrawingItemRenderer CreateRendererForDrawingItem(DrawingDocumentItem item, IDrawingPageRenderer pageRenderer)
        {
            // Stays null only until the switch, and every branch either assigns it or throws, so
            // the code after the switch always has a renderer.
            IDrawingItemRenderer renderer = null;

            // ItemType alone chooses the renderer, and each cast assumes the item's runtime class
            // matches that tag. A mismatched pair, such as a Line tag on a CircleDocumentItem,
            // ends in InvalidCastException.
            switch (item.ItemType)
            {
                case DrawingDocumentItemType.Line:
                    renderer = new LineDrawingItemRenderer((LineDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Callout:
                    renderer = new CalloutDrawingItemRenderer((CalloutDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Note:
                    renderer = new NoteDrawingItemRenderer((NoteDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Rectangle:
                    renderer = new RectangleDrawingItemRenderer((RectangleDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Circle:
                    renderer = new CircleDrawingItemRenderer((CircleDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Text:
                    renderer = new TextDrawingItemRenderer((TextDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Picture:
                    renderer = new PictureDrawingItemRenderer((PictureDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Module:
                    renderer = new ModuleDrawingItemRenderer((ModuleDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.ModuleEntry:
                    renderer = new ModuleEntryDrawingItemRenderer((ModuleEntryDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Connection:
                    renderer = new ConnectionDrawingItemRenderer((ConnectionDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.ConnectionPoint:
                    renderer = new ConnectionPointDrawingItemRenderer((ConnectionPointDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.PowerPort:
                    renderer = new PowerPortDrawingItemRenderer((PowerPortDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.LinkedProperty:
                    renderer = new LinkedPropertyDrawingItemRenderer((LinkedPropertyDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.FunctionalBlock:
                    renderer = new FunctionalBlockItemRenderer((FunctionalBlockDocumentItem)item, pageRenderer);
                    break;
                // ConnectionGroup and ItemsGroup share GroupDrawingItemRenderer, so items with
                // either tag must be GroupDrawingDocumentItem instances.
                case DrawingDocumentItemType.ConnectionGroup:
                    renderer = new GroupDrawingItemRenderer((GroupDrawingDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.ItemsGroup:
                    renderer = new GroupDrawingItemRenderer((GroupDrawingDocumentItem)item, pageRenderer);
                    break;
                // Arc and Arc3 fall through to one renderer, so items with either tag must be
                // ArcDocumentItem instances.
                case DrawingDocumentItemType.Arc:
                case DrawingDocumentItemType.Arc3:
                    renderer = new ArcDrawingItemRenderer((ArcDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.Region:
                    renderer = new RegionDrawingItemRenderer((RegionDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.CommentMark:
                    renderer = new CommentMarkDrawingItemRenderer((CommentMarkDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.PlaceableComponent:
                    renderer = new PlaceableComponentDocumentItemRenderer((PlaceableComponentDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.VirtualModule:
                    renderer = new VirtualModuleDrawingItemRenderer((VirtualModuleDocumentItem)item, pageRenderer);
                    break;
                case DrawingDocumentItemType.LinkedComponent:
                    renderer = new LinkedComponentDrawingItemRenderer((LinkedComponentDocumentItem)item, pageRenderer);
                    break;
                // Any enum value without a case here throws a bare Exception with no message, so a
                // new item type needs its own case before a page can render it.
                default:
                    throw new Exception();
            }

            // The renderer's imports (the callout's services) come from the page's container; then it is
            // initialized once, fully set up, before the caller receives it.
            pageRenderer.GetCompositionService().SatisfyImportsOnce(renderer);
            // Runs only after the imports are satisfied, while renderer constructors run before
            // that. Work in a renderer that needs imported members therefore belongs in
            // OnRendererInitialized, not in its constructor.
            renderer.OnRendererInitialized();
            return renderer;
        }
    }
}
