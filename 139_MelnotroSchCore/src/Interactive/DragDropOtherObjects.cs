/*
 * Acts as a drag-and-drop target that keeps no symbol state: it reports every object as loaded,
 * never drawn, and without a bounding rectangle. Enter runs PreProcess and always succeeds.
 * Drag-over and drop are passed to the data model helper together with the document. Leave and
 * drop both end with PostProcess.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Interactive.DragDrop;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_DragDrop2;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
    public class DragDropOtherObjects : DragDropTargetBase
    {
        public DragDropOtherObjects(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
        {
        }

        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out Basic.TCoordRect br)
        {
            br = new Basic.TCoordRect();
            return false;
        }

        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return true;
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return false;
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
        }

        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            //Save the mouse position, along with other common pre-placement actions
            PreProcess();
            return true;
        }

        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            PostProcess();
        }

        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            SchDataModel.Instance.Helper.HandleDropOtherObjects(SchDocument, dragDropObject);
            PostProcess();
        }

        /// <summary>
        /// Moves are ignored while InvalidState reports true; otherwise the helper receives the
        /// document and the drag info on each drag-over.
        /// </summary>
        public override void HandleDragOver(IDragDropObject dragDropInfo)
        {
            if (InvalidState())
            {
                return;
            }

            SchDataModel.Instance.Helper.HandleMoveOtherObjects(SchDocument, dragDropInfo);
        }

        /// <summary>
        /// Left empty, so this target sets up no handlers of its own.
        /// </summary>
        protected override void InitDragDropHandlers() { }
    }
}
