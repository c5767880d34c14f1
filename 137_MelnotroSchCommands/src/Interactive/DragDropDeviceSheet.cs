/*
 * Handles dragging a sheet symbol into a schematic document. On drag enter it builds a sheet
 * symbol from the dragged item's parameter string, starts the document's placement process with it
 * and rebuilds the whole-document hotspot list. Leaving removes any drawn preview, ends placement
 * and destroys the symbol. Dropping ends placement and registers the symbol in the document
 * instead. The loaded and drawn flags live on the dragged object and decide which cleanup steps
 * run.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Interfaces.Engines.SCH;
using Melnotro.Edp.Classes.StringParameters;
using RT_ClientServerInterface;
using RT_DragDrop;
using Rt_Schematic;
using SCHInterfaces;
using DragDrop = Melnotro.Sch.Commands.Interactive.DragDrop;
using Melnotro.Sch.Interfaces.Editor;

namespace Melnotro.Sch.Commands.Interactive
{
    //----------------------------------------------------------------------------
    //                         class DragDropDeviceSheet                       //
    //----------------------------------------------------------------------------
    /// <summary>
    /// Class to manage the drag and drop process on a pipe/device sheet symbol.
    /// </summary>
    public class DragDropDeviceSheet : DragDrop.DragDropTargetBase
    {
        /// <summary>
        /// Symbol made on enter; it is set to null on leave (after it is destroyed) and on drop
        /// (after the document takes it).
        /// </summary>
        private ISchSheetSymbol deviceSheet;

        #region Constructors
        
        //----------------------------------------------------------------------------
        //                     constructor DragDropDeviceSheet                    //
        //----------------------------------------------------------------------------
        public DragDropDeviceSheet(ISchDocument schDocument, ISCHPainter painter)
            : base(schDocument, painter)
        {
        }
        
        #endregion
        
        #region DragDropTargetBase Members

        //----------------------------------------------------------------------------
        //      method GetBoundingRectangle                      //
        //----------------------------------------------------------------------------
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out Basic.TCoordRect br)
        {
            // The pattern variable deviceSheet hides the field of the same name, so the check here
            // is on the dragged object's flags.
            if ((dragDropObject is IDragDropDeviceSheet deviceSheet) &&
                deviceSheet.GetDeviceSheetLoaded() && 
                deviceSheet.GetDeviceSheetDrawn())
            {
                // this.deviceSheet is the field, the symbol made in HandleEnter; a rectangle is
                // returned only once that symbol is both loaded and drawn.
                if (this.deviceSheet is ISch_GraphicalObject pGrahObj )
                {
                    br = pGrahObj.BoundingRectangle_Full();
                    return true;
                }
            }
            // Every false path returns a default rectangle, since the out parameter must be set.
            br = new Basic.TCoordRect();
            return false;
        }
        
        //----------------------------------------------------------------------------
        //                      method GetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return ((dragDropObject is IDragDropDeviceSheet deviceSheet) && deviceSheet.GetDeviceSheetLoaded());
        }

        //----------------------------------------------------------------------------
        //                      method SetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropDeviceSheet deviceSheet)
            {
                deviceSheet.SetDeviceSheetLoaded(loaded);
            }
        }

        //----------------------------------------------------------------------------
        //                      method GetSymbolDrawn                           //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return ((dragDropObject is IDragDropDeviceSheet deviceSheet) && deviceSheet.GetDeviceSheetDrawn());
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropDeviceSheet deviceSheet)
            {
                deviceSheet.SetDeviceSheetDrawn(drawn);
            }
        }

        //----------------------------------------------------------------------------
        //                      method HandleEnter                              //
        //----------------------------------------------------------------------------
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            // A dragged object of another type, or no document, rejects the drag.
            IDragDropDeviceSheet deviceSheetInfo = dragDropObject as IDragDropDeviceSheet;

            if ((deviceSheetInfo == null) || (SchDocument == null))
            {
                return false;
            }
            Dictionary <string, string> placementSettings = ParameterUtils.ParseParametersStateString(deviceSheetInfo.GetDeviceSheetParameters());
            // The symbol is built through the IoC-resolved data-access service from the dragged
            // item's parsed parameters; a null result rejects the drag.
            deviceSheet = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<IExternalDataAccess>().CreateSheetSymbolFromDocument(SchDocument, placementSettings);

            if (deviceSheet == null)
            {
                return false;
            }
            DragMode = DragVaultComponentMode.DeviceSheet;
            // Placement must start before the loaded flag is set, because HandleLeave and
            // HandleDrop end placement only when that flag is true.
            SchDocument.InitiatePlacementProcess(deviceSheet as IGraphicalObject);
            deviceSheetInfo.SetDeviceSheetLoaded(true);
            // The whole-document hotspot list is reset, refilled from the document's objects and
            // cleared of duplicate locations, so snapping uses current positions.
            IHotSpotArray hotspotArray = DataModel.EngineObjects.Utils.HotSpot.HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            hotspotArray.Reset();
            hotspotArray.AddObjectHotSpots(SchDocument as IGraphicalObject);
            hotspotArray.RemoveRedundantLocations();
            return true;
        }

        //----------------------------------------------------------------------------
        //                      method HandleLeave                          //
        //----------------------------------------------------------------------------
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            IDragDropDeviceSheet deviceSheetInfo = dragDropObject as IDragDropDeviceSheet;
            // A null field means enter failed or cleanup already ran, so nothing is left to undo.
            if ((deviceSheetInfo == null) || (SchDocument == null) || (deviceSheet == null))
            {
                return;
            }

            // Only a drawn preview needs the inverted export to take it off screen; the flag is
            // then cleared.
            if (deviceSheetInfo.GetDeviceSheetDrawn())
            {
                ExportToScreenInvert(deviceSheet);
                deviceSheetInfo.SetDeviceSheetDrawn(false);
            }

            // The placement is ended and the temporary symbol destroyed, because leaving means it
            // never enters the document.
            if (deviceSheetInfo.GetDeviceSheetLoaded())
            {
                SchDocument.FinalizePlacementProcess(deviceSheet as IGraphicalObject);
                deviceSheet.DestroyObject();
                deviceSheet = null;
            }

            // PostProcess runs even when the symbol was not loaded, but not on the early return
            // above.
            PostProcess();
        }

        //----------------------------------------------------------------------------
        //                      method HandleDrop                               //
        //----------------------------------------------------------------------------
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            IDragDropDeviceSheet deviceSheetInfo = dragDropObject as IDragDropDeviceSheet;
            if ((deviceSheetInfo == null) || (SchDocument == null) || (deviceSheet == null))
            {
                return;
            }

            // Unlike leave, the symbol is registered, not destroyed, and the field is cleared so
            // later cleanup cannot touch the object the document now owns.
            if (deviceSheetInfo.GetDeviceSheetLoaded())
            {
                SchDocument.FinalizePlacementProcess(deviceSheet as IGraphicalObject);

                //finally, add the DeviceSheet to the document data
                SchDocument.I_RegisterInDocument(deviceSheet);
                deviceSheet.GraphicallyInvalidate();
                deviceSheet = null;
            }
            PostProcess();
        }
        
        #endregion
   }
}
