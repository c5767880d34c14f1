/*
 * Drag-and-drop target that previews and places a sheet symbol built from a dragged device sheet's
 * parameter string. HandleEnter creates the symbol, starts placement and marks it loaded;
 * HandleLeave erases any drawn preview and destroys the symbol; HandleDrop finalizes placement and
 * registers the symbol in the document. The loaded and drawn flags live on the dragged object,
 * while the symbol itself is held in the deviceSheet field.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Layer2Base.Interactive.DragDrop;
using Melnotro.Edp.Classes.StringParameters;
using Basic;
using rt_basic;
using RT_ClientServerInterface;
using RT_DragDrop;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
  public class DragDropDeviceSheet : DragDropTargetBase
  {
    /// <summary>
    /// Non-null only between a successful HandleEnter and the following leave or drop; pattern
    /// variables named deviceSheet in the methods below shadow it, hence this.deviceSheet.
    /// </summary>
    private ISchSheetSymbol deviceSheet;   
   
    public DragDropDeviceSheet(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
    {
    }

    protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
    {
      // The box comes from the held symbol and only while it is both loaded and drawn; otherwise
      // an empty rectangle and false.
      if (dragDropObject is IDragDropDeviceSheet deviceSheet && deviceSheet.GetDeviceSheetLoaded() && deviceSheet.GetDeviceSheetDrawn())
      {
        ISch_GraphicalObject gObj = this.deviceSheet as ISch_GraphicalObject;
        br = gObj.BoundingRectangle_Full();
        return true;
      }

      br = new TCoordRect();
      return false;
    }

    protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
    {
      return dragDropObject is IDragDropDeviceSheet deviceSheet && deviceSheet.GetDeviceSheetLoaded();
    }

    protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
    {
      if (dragDropObject is IDragDropDeviceSheet deviceSheet)
      {
        deviceSheet.SetDeviceSheetLoaded(loaded);
      }
    }

    protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
    {
      return dragDropObject is IDragDropDeviceSheet deviceSheet && deviceSheet.GetDeviceSheetDrawn();
    }

    protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
    {
      if (dragDropObject is IDragDropDeviceSheet deviceSheet)
      {
        deviceSheet.SetDeviceSheetDrawn(drawn);
      }
    }

    protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
    {
      if (!(dragDropObject is IDragDropDeviceSheet deviceSheet))
        return false;

      var parameters = ParameterUtils.ParseParametersStateString(deviceSheet.GetDeviceSheetParameters());
      var externalDataAccess = IoCProvider.Resolve<IExternalDataAccess>();
      this.deviceSheet = externalDataAccess.CreateSheetSymbolFromDocument(this.SchDocument, parameters);
      // A failed creation returns false before any placement or flag change.
      if (this.deviceSheet == null)
        return false;

      DragMode = DragVaultComponentMode.SheetSymbol;
      SchDocument.InitiatePlacementProcess(this.deviceSheet);

      deviceSheet.SetDeviceSheetLoaded(true);
      // Rebuilds the whole-document hot spot array from the document's current objects and removes
      // redundant locations.
      var hotSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
      hotSpots.Reset();
      hotSpots.AddObjectHotSpots(SchDocument);
      hotSpots.RemoveRedundantLocations();
      return true;
    }

    protected override void HandleLeave(IDragDropObject dragDropObject)
    {
      if (!(dragDropObject is IDragDropDeviceSheet deviceSheet))
        return;

      // The preview was drawn inverted, so drawing it inverted again removes it.
      if (deviceSheet.GetDeviceSheetDrawn())
      {
        ExportToScreenInvert(this.deviceSheet);
        deviceSheet.SetDeviceSheetDrawn(false);
      }

      if (deviceSheet.GetDeviceSheetLoaded())
      {
        SchDocument.FinalizePlacementProcess(this.deviceSheet);
        this.deviceSheet.DestroyObject();
        this.deviceSheet = null;
      }

      PostProcess();
    }

    protected override void HandleDrop(IDragDropObject dragDropObject)
    {
      if (!(dragDropObject is IDragDropDeviceSheet deviceSheet))
      {
        return;
      }

      if (deviceSheet.GetDeviceSheetLoaded())
      {
        SchDocument.FinalizePlacementProcess(this.deviceSheet);
        // Unlike HandleLeave, the symbol is kept: it is registered in the document and invalidated
        // for repaint, and the field is released.
        SchDocument.I_RegisterInDocument(this.deviceSheet);
        this.deviceSheet.GraphicallyInvalidate();
        this.deviceSheet = null;
      }

      PostProcess();
    }
  }
}
