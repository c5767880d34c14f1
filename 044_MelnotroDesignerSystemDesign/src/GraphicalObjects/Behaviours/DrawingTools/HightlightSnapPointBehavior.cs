/*
 * Keeps a single point-type snap highlight at the host connect position while a drawing tool is
 * active, and clears it on release. The constructor pulls the document-editing and item-host
 * contexts out of the tool context. HighlightSnapPoint writes the host's connect position into one
 * reused primitive and passes it to the highlighting service; Release passes an empty collection
 * instead. The service arrives through a MEF Import, so composition must finish before either
 * method is called.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.DrawingTools
{
    using System.ComponentModel.Composition;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools.Contexts;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
    using Melnotro.Designer.SystemDesign.Helpers;
    using Melnotro.Designer.SystemDesign.Interfaces.Editing;
    using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

    public class HightlightSnapPointBehavior : DrawingToolBehaviour
    {
        private readonly DocumentEditingDrawingToolContext documentEditingContext;
        private readonly ItemHostDrawingToolContext hostContext;
        private DrawingDocumentPage page;

        [Import]
        private ISnapHighlightingService highlightingService;

        /// <summary>
        /// One preallocated primitive holding one point; each call overwrites only that point, so
        /// no new arrays are built per update.
        /// </summary>
        private readonly DrawingSnapPrimitive[] snapHighlightPrimitive =
        {
            new DrawingSnapPrimitive { Points = new System.Windows.Point[1], SnapType = DrawingSnapType.Point },
        };

        public HightlightSnapPointBehavior(DrawingToolContext context, DrawingDocumentPage page)
        {
            this.page = page;
            this.documentEditingContext = context.Get<DocumentEditingDrawingToolContext>();
            this.hostContext = context.Get<ItemHostDrawingToolContext>();
        }

        public void HighlightSnapPoint()
        {
            // Without a document editing context or a page there is nothing to highlight against,
            // so the call returns and any current highlight stays as it is.
            if (this.documentEditingContext?.DocumentEditing == null || this.page is null)
            {
                return;
            }

            // An invalid host clears any highlight already shown rather than leaving it at the
            // last position.
            if (!this.hostContext.ValidHost)
            {
                this.Release();
                return;
            }

            this.snapHighlightPrimitive[0].Points[0] = this.hostContext.HostConnectPosition.Value;
            this.highlightingService.HighlightSnaps(this.documentEditingContext.DocumentEditing, this.page, this.snapHighlightPrimitive);
        }

        public override void Release()
        {
            this.highlightingService.HighlightSnaps(this.documentEditingContext.DocumentEditing, this.page, CollectionHelper.Empty<DrawingSnapPrimitive>());
        }
    }
}
