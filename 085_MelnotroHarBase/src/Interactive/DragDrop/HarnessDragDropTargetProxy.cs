 /*
  * Picks a harness drop target for a dragged item by the interface it implements: vault, library
  * or offline vault. Any other item logs an error and yields null, so nothing handles the drop.
  */
 #nullable enable
using RT_DragDrop;
using RT_DragDrop2;

using NLog;

using SCHInterfaces;

using Melnotro.Sch.Commands.Interactive.DragDrop;

namespace Melnotro.Har.Base.Interactive.DragDrop;

public class HarnessDragDropTargetProxy : DragDropTargetProxyBase
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public HarnessDragDropTargetProxy(ISchDocument document, ISCHPainter painter) : base(document, painter)
    {
    }

    /// <summary>
    /// Each call builds a new target bound to this proxy's document and painter, and the first
    /// matching case decides the target.
    /// </summary>
    protected override DragDropTargetBase? GetDragDropTarget(IDragDropObject dragDropInfo)
    {
        switch(dragDropInfo)
        {
            // A vault component is a library component too, so it is matched first.
            case IDragDropVaultComponent:
                return new DragDropHarnessVaultComponent(Document, Painter);
            case IDragDropLibraryComponent:
                return new DragDropHarnessLibraryComponent(Document, Painter);
            case IDragDropOfflineVaultComponent:
                return new DragDropHarnessOfflineVaultComponent(Document, Painter);
        }
        Logger.Error("Cannot create Harness Drag Drop Target object");
        return null;
    }
}
