/*
 * Picks the drop handler for something dragged onto a schematic document by testing which
 * drag-drop interface the dropped object implements. The checks run in a fixed order, the first
 * match wins, and null is returned when nothing matches. Each handler is created new with the
 * proxy's document and painter.
 */
using Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.DataModel.Utils;
using RT_DragDrop;
using RT_DragDrop2;
using RT_SupplierManager;
using RT_SupplyChain;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive
{
    public class SchDragDropTargetProxy : DragDropTargetProxyBase
    {
        public SchDragDropTargetProxy(ISchDocument document, ISCHPainter painter)
            : base(document, painter)
        {
        }

        protected override DragDropTargetBase GetDragDropTarget(IDragDropObject dragDropInfo)
        {
            if (dragDropInfo is IDragDropLibraryComponent)
            {
                return new DragDropLibraryComponent(Document, Painter);
            }
            if (dragDropInfo is IDragDropVaultComponent)
            {
                return new DragDropVaultComponent(Document, Painter);
            }
            if (dragDropInfo is IDragDropOfflineVaultComponent)
            {
                return new DragDropOfflineVaultComponent(Document, Painter);
            }
            if (dragDropInfo is IDragDropDeviceSheet)
            {
                return new DragDropDeviceSheet(Document, Painter);
            }
            if (dragDropInfo is IDragDropGenericComponentObject)
            {
                return new DragDropGenericComponent(Document, Painter);
            }
            // A server model is handled only when its kind equals "SimModel" exactly, case
            // included. Other server models fall through to the later checks.
            if (dragDropInfo is IDragDropServerModel serverModel && serverModel.GetModelKind() == "SimModel")
            {
                return new DragDropSimModel(Document, Painter);
            }
            // Supplier links, supplier parts, datasheets and parameters all share one handler.
            if (dragDropInfo is IDragDropSupplierSourceRelationships
                || dragDropInfo is IDragDropSupplierParts ||
                dragDropInfo is IDragDropDataSheets ||
                dragDropInfo is IDragDropParameters)
            {
                return new DragDropOtherObjects(Document, Painter);
            }

            return null;
        }
    }
}
