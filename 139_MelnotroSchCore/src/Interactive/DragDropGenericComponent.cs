/*
 * Handles drag-and-drop of a generic vault component onto a schematic by overriding the
 * DragDropTargetBase hooks for objects that implement IDragDropGenericComponentObject. On enter it
 * checks the vault manager, the global component, both GUIDs and the symbol revision, then asks
 * the library interface for placement parameters and starts the integrated-component drag. The
 * result is stored in the dragged object's symbol-loaded flag. That flag and the object's drawn
 * flag decide the bounding rectangle, the cleanup on leave and whether a drop places anything.
 * Placement on drop happens only in modal drag mode, at the global component's current location.
 */
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Interactive;
using Melnotro.Sch.Layer2Base.Interactive.DragDrop;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_DragDrop2;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using Rt_EDMS;
using RT_LibraryInterface;
using RT_PerformanceAnalytics;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Interactive
{
    public class DragDropGenericComponent : DragDropTargetBase
    {
        public DragDropGenericComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter) { }

        /// <summary>
        /// Reports a rectangle only when the symbol is both loaded and drawn. In modal mode it is
        /// the full bounds of the global component; in other modes the call still returns true,
        /// with the default empty rectangle.
        /// </summary>
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out Basic.TCoordRect br)
        {
            br = new Basic.TCoordRect();

            if (dragDropObject is IDragDropGenericComponentObject dragComponent 
                && dragComponent.GetSymbolLoaded() 
                && dragComponent.GetSymbolDrawn())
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
        /// Loaded and drawn state is kept on the dragged object itself. Objects of any other type
        /// read as neither loaded nor drawn, and the setters do nothing for them.
        /// </summary>
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return (dragDropObject is IDragDropGenericComponentObject dragComponent && dragComponent.GetSymbolLoaded());
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropGenericComponentObject dragComponent) 
            {
                dragComponent.SetSymbolLoaded(loaded);
            }
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return (dragDropObject is IDragDropGenericComponentObject dragComponent && dragComponent.GetSymbolDrawn());
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropGenericComponentObject dragComponent) 
            {
                dragComponent.SetSymbolDrawn(drawn);
            }
        }

        /// <summary>
        /// Every early exit returns false without touching the loaded flag; only a completed call
        /// to BeginDragVaultComponent writes it.
        /// </summary>
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            if (dragDropObject is not IDragDropGenericComponentObject dragGenericComponent) 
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
                // The using block disposes the wrapper on every return path below, including the
                // early ones.
                using (new ComWrapper<IEDMS_VaultManager>(edms_VaultManager))
                {
                    if (GetGlobalComponent() == null) 
                    {
                        return false;
                    }
                    
                    /* Save the mouse position, along with other common pre-placement actions */
                    PreProcess();

                    // PreProcess runs only once the global component is known to exist. The drag's
                    // own parameter string is parsed here so LookupStartTimeFromParams can read
                    // from it.
                    Dictionary<string, string> dragParameters = ParameterUtils.ParseParametersStateString(dragGenericComponent.GetParameters());
                    LookupStartTimeFromParams(dragParameters);

                    PlacementSource = TPlacementSource.ePLACEMENT_DESIGNVAULT_COMPONENT;

                    string vaultGuid = dragGenericComponent.GetVaultGUID();
                    string symbolGuid = dragGenericComponent.GetSymbolRevisionGUID();
                    // Both GUIDs are required: the vault GUID selects the installed vault, and the
                    // symbol revision GUID is looked up in that vault.
                    if (string.IsNullOrEmpty(symbolGuid) || string.IsNullOrEmpty(vaultGuid))
                    {
                        return false;
                    }

                    IEDMS_Vault edms_Vault = edms_VaultManager.GetInstalledVaultByGUID(vaultGuid);
                    if (edms_Vault == null) /* Catch an otherwise unexpected error */
                    {
                        return false;
                    }

                    using (new ComWrapper<IEDMS_Vault>(edms_Vault))
                    {
                        // The revision query is made with the EDMS_VAULTFLAG_WAITUNTILUPDATED
                        // flag. A result list that reports failure ends the enter with false.
                        TEDMS_VaultFlags tEDMS_VaultFlags_Lock = new TEDMS_VaultFlags(TEDMS_VaultFlag.EDMS_VAULTFLAG_WAITUNTILUPDATED);
                        IULB_ItemRevisionsResult iULB_ItemRevisionsResult_FirstRevision = edms_Vault.GetItemRevisionsByGUID(symbolGuid, tEDMS_VaultFlags_Lock, null, null);
                        IEDM_RecordResultList iEDM_RecordResultList_FirstRevision = iULB_ItemRevisionsResult_FirstRevision.GetResult();
                        using (new ComWrapper<IEDM_RecordResultList>(iEDM_RecordResultList_FirstRevision))
                        {
                            if (!iEDM_RecordResultList_FirstRevision.GetSuccess())
                            {
                                return false;
                            }
                            using (new ComWrapper<IULB_ItemRevision>(iULB_ItemRevisionsResult_FirstRevision.GetFirstItemRevision()))
                            {
                                // The loaded flag records whether the integrated drag started, and
                                // HandleDrop checks it before placing anything.
                                bool ret = BeginDragVaultComponent(dragGenericComponent, vaultGuid, symbolGuid);
                                dragGenericComponent.SetSymbolLoaded(ret);
                                return ret;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds the placement parameter string from the dragged object's vault, symbol, footprint
        /// and template GUIDs plus its own parameters. A null or empty result fails the drag;
        /// otherwise both the raw string and its parsed dictionary go to
        /// BeginDragIntegratedComponent.
        /// </summary>
        private bool BeginDragVaultComponent(IDragDropGenericComponentObject dragGenericComponent, string vaultGuid, string revisionGuid)
        {
            ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
            using (new ComWrapper<ILibraryInterface>(libraryInterface))
            {
                string parameters = libraryInterface.GetGenericComponentPlacementParameters(
                    dragGenericComponent.GetVaultGUID(),
                    dragGenericComponent.GetSymbolRevisionGUID(),
                    dragGenericComponent.GetFootprintRevisionGUID(),
                    dragGenericComponent.GetTemplateGUID(),
                    dragGenericComponent.GetParameters());

                if (string.IsNullOrEmpty(parameters))
                {
                    return false;
                }

                var parametersDictionary = ParameterUtils.ParseParametersStateString(parameters);
                return BeginDragIntegratedComponent(parameters, parametersDictionary, dragGenericComponent);
            }
        }

        /// <summary>
        /// Runs cleanup only for generic component objects. The modal-mode ExportToScreenInvert
        /// call comes before the drawn flag is reset. After the reset, GetBoundingRectangle returns
        /// false until the symbol is drawn again. DragLeavePostProcess runs whether or not anything
        /// was drawn.
        /// </summary>
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            if (dragDropObject is IDragDropGenericComponentObject dragGenericComponent)
            {
                if (dragGenericComponent.GetSymbolDrawn()) 
                {
                    if (DragMode == DragVaultComponentMode.Modal) 
                    {
                        ExportToScreenInvert(GetGlobalComponent());
                    }
                    dragGenericComponent.SetSymbolDrawn(false);
                }
                DragLeavePostProcess();
            }
        }

        /// <summary>
        /// A drop whose symbol never loaded only runs PostProcess. Otherwise, in modal mode the
        /// component is placed at the global component's current location; in any other mode
        /// nothing is placed.
        /// </summary>
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            if (dragDropObject is not IDragDropGenericComponentObject dragGenericComponent)
            {
                return;
            }
                
            if (!dragGenericComponent.GetSymbolLoaded())
            {
                PostProcess();
                return;
            }

            Dictionary<string, string> dragParameters = ParameterUtils.ParseParametersStateString(dragGenericComponent.GetParameters());

            //place the component
            if (DragMode == DragVaultComponentMode.Modal) 
            {
                // Keys are compared ignoring case. With the global component at X=1200, Y=3400,
                // the dictionary holds ModalMode=True, Location.x=1200 and Location.y=3400.
                // PlacingFromDatabase is added only when the drag parameters contained it.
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
                    // PlaceObject receives the joined parameters, the document's first graphical
                    // view and the global component, and may set obj. A non-null result is
                    // invalidated so it is redrawn.
                    ObjectEditor.PlaceObject(TObjectId.eSchComponent, new System.Text.StringBuilder(finalParameters), true, TPlacementMode.ePlacementMode_Local, 
                                             SchDocument, activeViewWrapper.Value, ref obj, globalComponent);
                    obj?.GraphicallyInvalidate();
                }
            }

            // PostProcess runs after both the modal and the non-modal path.
            PostProcess();
        }
    }
}
