/*
 * Handles drag-and-drop of a simulation model from the vault onto a schematic, following the same
 * pattern as DragDropGenericComponent but for objects implementing IDragDropServerModel. On enter
 * it checks the vault manager and the global component, runs PreProcess and parses the drag
 * parameters. It then asks the library interface for sim-model placement parameters, keyed by
 * vault GUID, HRID, revision and offline mode, before starting the integrated-component drag. The
 * outcome is kept in the model's symbol-loaded flag. That flag and the drawn flag control the
 * bounding rectangle, the cleanup on leave and whether a drop places a component, which happens
 * only in modal mode.
 */
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Interactive.DragDrop;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_DragDrop2;
using RT_PerformanceAnalytics;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using Rt_EDMS;
using RT_LibraryInterface;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Interactive
{
    public class DragDropSimModel : DragDropTargetBase
    {
        public DragDropSimModel(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter) { }

        /// <summary>
        /// True only for a server model that is both loaded and drawn. In modal mode the rectangle
        /// is filled from the global component's full bounds; otherwise it stays the default empty
        /// rectangle.
        /// </summary>
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out Basic.TCoordRect br)
        {
            br = new Basic.TCoordRect();

            if (dragDropObject is IDragDropServerModel dragServerModel && dragServerModel.GetSymbolLoaded() && dragServerModel.GetSymbolDrawn())
            {
                if (DragMode == DragVaultComponentMode.Modal) 
                {
                    ISch_GraphicalObject component = GetGlobalComponent() as ISch_GraphicalObject;
                    br = component.BoundingRectangle_Full();
                }

                return true; 
            }

            return false;
        }

        /// <summary>
        /// State accessors forward to the server model. Other objects read as unloaded and undrawn,
        /// and setting state on them does nothing.
        /// </summary>
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return (dragDropObject is IDragDropServerModel dragServerModel && dragServerModel.GetSymbolLoaded());
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropServerModel dragServerModel) 
            {
                dragServerModel.SetSymbolLoaded(loaded);
            }
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return (dragDropObject is IDragDropServerModel dragServerModel && dragServerModel.GetSymbolDrawn());
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropServerModel dragServerModel) 
            {
                dragServerModel.SetSymbolDrawn(drawn);
            }
        }

        /// <summary>
        /// Unlike the generic component target, no vault lookup or GUID check happens here; the
        /// vault manager only has to exist. Every early exit returns false and leaves the loaded
        /// flag as it was.
        /// </summary>
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            if (dragDropObject is not IDragDropServerModel dragServerModel) 
            {
                return false;
            }

            IEDMS_VaultManager edms_VaultManager = new VaultHelperService().GetVaultManager();
            if (edms_VaultManager == null) /* Should never happen from this workflow, but still check it */
            {
                return false;
            }
            else 
            {
                // The using block disposes the wrapper on each return below.
                using (new ComWrapper<IEDMS_VaultManager>(edms_VaultManager))
                {
                    if (GetGlobalComponent() == null) 
                    {
                        return false;
                    }
                    
                    /* Save the mouse position, along with other common pre-placement actions */
                    PreProcess();

                    Dictionary<string, string> dragParameters = ParameterUtils.ParseParametersStateString(dragServerModel.GetParameters());
                    LookupStartTimeFromParams(dragParameters);

                    PlacementSource = TPlacementSource.ePLACEMENT_DESIGNVAULT_COMPONENT;
                    // The loaded flag takes the drag result, so a failed start makes HandleDrop
                    // skip placement.
                    bool ret = BeginDragVaultComponent(dragServerModel);
                    dragServerModel.SetSymbolLoaded(ret);
                    return ret;
                }
            }
        }

        /// <summary>
        /// A null or empty parameter string from the library interface fails the drag. Otherwise
        /// the raw string and its parsed dictionary are handed to BeginDragIntegratedComponent.
        /// </summary>
        private bool BeginDragVaultComponent(IDragDropServerModel dragServerModel)
        {
            ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
            using (new ComWrapper<ILibraryInterface>(libraryInterface))
            {
                string parameters = libraryInterface.GetParametersForPlaceSimModelIntoSchematic(
                    dragServerModel.GetVaultGUID(),
                    dragServerModel.GetVaultHRID(),
                    dragServerModel.GetRevision(),
                    dragServerModel.GetIsOfflineMode(),
                    dragServerModel.GetParameters());

                if (string.IsNullOrEmpty(parameters))
                {
                    return false;
                }

                var parametersDictionary = ParameterUtils.ParseParametersStateString(parameters);
                return BeginDragIntegratedComponent(parameters, parametersDictionary, dragServerModel);
            }
        }

        /// <summary>
        /// Only server models are cleaned up. The drawn flag is cleared after the modal
        /// ExportToScreenInvert call, so GetBoundingRectangle reports nothing afterwards.
        /// DragLeavePostProcess runs even if nothing was drawn.
        /// </summary>
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            if (dragDropObject is IDragDropServerModel dragServerModel)
            {
                if (dragServerModel.GetSymbolDrawn()) 
                {
                    if (DragMode == DragVaultComponentMode.Modal) 
                    {
                        ExportToScreenInvert(GetGlobalComponent());
                    }
                    dragServerModel.SetSymbolDrawn(false);
                }
                DragLeavePostProcess();
            }
        }

        /// <summary>
        /// An unloaded model only triggers PostProcess; outside modal mode nothing is placed
        /// either.
        /// </summary>
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            if (dragDropObject is not IDragDropServerModel dragServerModel)
            {
                return;
            }
                
            if (!dragServerModel.GetSymbolLoaded())
            {
                PostProcess();
                return;
            }

            Dictionary<string, string> dragParameters = ParameterUtils.ParseParametersStateString(dragServerModel.GetParameters());

            //place the component
            if (DragMode == DragVaultComponentMode.Modal) 
            {
                // A case-insensitive dictionary collects ModalMode, the global component's X and Y
                // as strings, and PlacingFromDatabase when the drag parameters carried it. For a
                // component at (500, 700), the location entries are "500" and "700".
                Dictionary<string, string> parameters = new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase);
                parameters.Add("ModalMode", "True");

                IGraphicalObject globalComponent = GetGlobalComponent();
                rt_basic.TLocation place = globalComponent.GetState_Location();
                parameters.Add("Location.x", place.X.ToString());
                parameters.Add("Location.y", place.Y.ToString());

                if (dragParameters.TryGetValue("PlacingFromDatabase", out string placingFromDb)) 
                {
                    parameters.Add("PlacingFromDatabase", placingFromDb);
                }

                string finalParameters = ParameterUtils.JoinParametersIntoString(parameters);
                using (var activeViewWrapper = new ComWrapper<ISCH_GraphicalViewInterface>(SchDocument.ServerDocument().GetFirstGraphicalView()))
                {
                    IGraphicalObject obj = null;
                    // The first graphical view is wrapped for the duration of PlaceObject. If
                    // placement yields an object, it is invalidated so it is redrawn.
                    ObjectEditor.PlaceObject(TObjectId.eSchComponent, new System.Text.StringBuilder(finalParameters), true, TPlacementMode.ePlacementMode_Local, 
                                             SchDocument, activeViewWrapper.Value, ref obj, globalComponent);
                    obj?.GraphicallyInvalidate();
                }
            }

            // PostProcess ends every drop that reaches this point.
            PostProcess();
        }
    }
}
