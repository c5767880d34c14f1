/*
 * Drag-and-drop target for dragged objects other than sheet symbols and vault components. It keeps
 * no preview state: it reports no bounding rectangle, always claims the object is loaded and never
 * drawn, and ignores set requests. The move and drop work is handed to the data model helper for
 * the current document, while enter and leave only run the base class's pre- and post-processing.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using RT_ClientServerInterface;
using RT_DragDrop;
using SCHInterfaces;
using DragDrop = Melnotro.Sch.Commands.Interactive.DragDrop;

namespace Melnotro.Sch.Commands.Interactive
{
    //----------------------------------------------------------------------------
    //                         class DragDropOtherObjects                       //
    //----------------------------------------------------------------------------
    /// <summary>
    /// Class which manage the drag and drop process on an other object type (e.g. images).
    /// </summary>
    public class DragDropOtherObjects : DragDrop.DragDropTargetBase
    {
        #region Constructors
        
        //----------------------------------------------------------------------------
        //                     constructor DragDropOtherObjects                    //
        //----------------------------------------------------------------------------
        public DragDropOtherObjects(ISchDocument schDocument, ISCHPainter painter)
            : base(schDocument, painter)
        {
        }
        
        #endregion
        
        #region DragDropTargetBase Members
        //----------------------------------------------------------------------------
        //                      method GetBoundingRectangle                     //
        //----------------------------------------------------------------------------
        protected override bool GetBoundingRectangle(
            IDragDropObject dragDropObject, 
            out Basic.TCoordRect br)
        {
            // No rectangle is reported; the default value only fills the out parameter.
            br = new Basic.TCoordRect();
            return false;
        }
        
        //----------------------------------------------------------------------------
        //                      method GetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            // Always loaded, so base logic that checks this flag never waits on a load here.
            return true;
        }

        //----------------------------------------------------------------------------
        //                      method SetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
        }
        
        //----------------------------------------------------------------------------
        //                      method GetSymbolDrawn                           //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            // Always not drawn, so there is never a preview to erase on leave.
            return false;
        }

        //----------------------------------------------------------------------------
        //                      method SetSymbolDrawn                           //
        //----------------------------------------------------------------------------
        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
        }

        //----------------------------------------------------------------------------
        //                      method HandleEnter                              //
        //----------------------------------------------------------------------------
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            // Enter always succeeds once the base PreProcess has run, whatever the object is.
            PreProcess();
            return true;
        }

        //----------------------------------------------------------------------------
        //                      method HandleLeave                          //
        //----------------------------------------------------------------------------
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            // Leave has no preview or placement to undo, so only PostProcess runs.
            PostProcess();
        }

        //----------------------------------------------------------------------------
        //                      method HandleDrop                               //
        //----------------------------------------------------------------------------
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            // The helper makes the dropped object in the document, and PostProcess then closes the
            // drag.
            DataModel.SchDataModel.Instance.Helper.HandleDropOtherObjects(SchDocument, dragDropObject);
            PostProcess();
        }

        // Do not need to do any more processing, since we are placing this new image object
        // whether it is a symbol or fragment
        public override void HandleDragOver(IDragDropObject dragDropInfo)
        {
            // The drag-over step is skipped while the base class reports an invalid state.
            if (InvalidState())
            {
                return;
            }
            // Each drag-over moves the object through the data model helper rather than through
            // the base drag-over logic.
            DataModel.SchDataModel.Instance.Helper.HandleMoveOtherObjects(SchDocument, dragDropInfo);
        }

        /// <summary>
        /// The base hook is overridden with an empty body, so this target runs nothing at that
        /// step.
        /// </summary>
        protected override void InitDragDropHandlers()
        {
        }

        #endregion
    }
}
