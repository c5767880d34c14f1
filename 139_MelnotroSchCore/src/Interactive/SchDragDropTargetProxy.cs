/*
 * Chooses the drop handler for a dragged object by testing its runtime interfaces in order; the
 * first matching case wins, which matters when an object implements more than one interface. Each
 * handler is built with this proxy's document and painter. Kinds with no handler give null.
 */
using SCHInterfaces;
using Melnotro.Sch.Base.Types;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Interactive.DragDrop;
using DDGenericComponent = Melnotro.Sch.Core.Interactive.DragDropGenericComponent;
using RT_DragDrop;
using RT_DragDrop2;
using RT_SupplyChain;
using RT_SupplierManager;


namespace Melnotro.Sch.Core.Interactive
{
	public class SchDragDropTargetProxy : DragDropTargetProxyBase
	{
		public SchDragDropTargetProxy(ISchDocument document, ISCHPainter painter)
			: base(document, painter)
		{}

		/// <summary>
		/// Returns the implementation of the dropping behavior for the given drag object.
		/// </summary>
		protected override DragDropTargetBase GetDragDropTarget(IDragDropObject dragDropInfo)
		{
			switch(dragDropInfo)
			{
				case IDragDropLibraryComponent _:
					return new DragDropLibraryComponent(Document, Painter);

				case IDragDropVaultComponent _:
					return new DragDropVaultComponent(Document, Painter);

				case IDragDropOfflineVaultComponent _:
					return new DragDropOfflineVaultComponent(Document, Painter);

				case IDragDropDeviceSheet _:
					return new DragDropDeviceSheet(Document, Painter);

				case IDragDropGenericComponentObject _:
					return new DDGenericComponent(Document, Painter);

				case IDragDropServerModel a:
					// Only server models of kind "SimModel" get a handler. Any other model kind
					// gives null.
					if (a.GetModelKind() == "SimModel")
						return new DragDropSimModel(Document, Painter);
					return null;

				// Supplier, part, datasheet and parameter drops all share one handler.
				case IDragDropSupplierSourceRelationships _:
				case IDragDropSupplierParts _:
				case IDragDropDataSheets _:
				case IDragDropParameters _:
					return new DragDropOtherObjects(Document, Painter);

				default:
					return null;
			}
		}
	}
}
