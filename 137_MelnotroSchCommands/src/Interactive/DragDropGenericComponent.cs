/*
 * Handles dragging a generic component from a vault into a schematic document. On drag enter it
 * checks the vault and symbol revision from the dragged item's GUIDs, asks the library for
 * placement parameters, and starts an integrated-component drag through the base class. It records
 * whether that worked as the item's loaded flag. On drop in integrated mode it builds a modal
 * placement parameter string from the preview's location and places a real component through the
 * object editor. Leave and drop share the loaded and drawn flags on the dragged object, and COM
 * objects are wrapped so they are released when each method ends.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Rt_PerformanceAnalytics;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_DragDrop2;
using Rt_EDMS;
using RT_LibraryInterface;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.Commands.Interactive
{
    //----------------------------------------------------------------------------
    /// <summary>
    /// Class to manage the drag and drop process on a generic component.
    /// </summary>
    public class DragDropGenericComponent : DragDrop.DragDropTargetBase
    {
        #region Constructors

        //----------------------------------------------------------------------------
        //                     constructor DragDropGenericComponent                          //
        //----------------------------------------------------------------------------
        public DragDropGenericComponent(ISchDocument schDocument, ISCHPainter painter)
            : base(schDocument, painter)
        {
        }
        
        #endregion

        #region DragDropTargetBase Members
        
        //----------------------------------------------------------------------------
        //                      method GetBoundingRectangle                     //
        //----------------------------------------------------------------------------
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out Basic.TCoordRect br)
        {
            // Set first so every path leaves a value in the out parameter.
            br = new Basic.TCoordRect();
            if ((dragDropObject is IDragDropGenericComponentObject component) && 
                component.GetSymbolLoaded() && 
                component.GetSymbolDrawn())
            {
                // Outside integrated mode this still returns true, with the empty rectangle, as
                // long as the symbol is loaded and drawn.
                if( DragMode == DragVaultComponentMode.IntegratedComponent)
                {
                    if( GetGlobalComponent() is ISch_GraphicalObject newComp)
                    {
                        br = newComp.BoundingRectangle_Full();
                    }
                }
                return true;
            }
            return false;
        }
        
        //----------------------------------------------------------------------------
        //                      method GetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return ((dragDropObject is IDragDropGenericComponentObject component) && component.GetSymbolLoaded());
        }

        //----------------------------------------------------------------------------
        //                      method SetSymbolLoaded                          //
        //----------------------------------------------------------------------------
        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropGenericComponentObject component)
            {
                component.SetSymbolLoaded(loaded);
            }
        }
        
        //----------------------------------------------------------------------------
        //                      method GetSymbolDrawn                           //
        //----------------------------------------------------------------------------
        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return ((dragDropObject is IDragDropGenericComponentObject component) && component.GetSymbolDrawn());
        }

        //----------------------------------------------------------------------------
        //                      method SetSymbolDrawn                           //
        //----------------------------------------------------------------------------
        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropGenericComponentObject component)
            {
                component.SetSymbolDrawn(drawn);
            }
        }

        //----------------------------------------------------------------------------
        //                      method HandleEnter                              //
        //----------------------------------------------------------------------------
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            IDragDropGenericComponentObject dragGenericComponent = dragDropObject as IDragDropGenericComponentObject;
            // The base class's global component must already exist before a drag can enter.
            if ((dragGenericComponent == null) || (GetGlobalComponent() == null))
            {
                return false;
            }

            // The vault manager is wrapped in a using declaration, so it is released when the
            // method returns, early exits included.
            if (new VaultHelperService().GetVaultManager() is not IEDMS_VaultManager vaultManager)
            {
                return false;
            }
            using ComWrapper<IEDMS_VaultManager> vaultManagerCom = new ComWrapper<IEDMS_VaultManager>(vaultManager);
            {
                // PreProcess runs before any of the checks below, so a later return of false
                // happens after it has run.
                PreProcess();

                // Parse Placement Parameters from vaultObject returned string.
                Dictionary <string,string> placementSettings =  ParameterUtils.ParseParametersStateString( dragGenericComponent.GetParameters());
                // Reads a start time from the parsed parameters and tags the placement source as
                // vault, for performance tracking.
                LookupStartTimeFromParams( placementSettings );
                this.PlacementSource = RT_PerformanceAnalytics.TPlacementSource.EPlacementSource_Vault;
                string vaultGUID = dragGenericComponent.GetVaultGUID();
                string revGUID = dragGenericComponent.GetSymbolRevisionGUID();

                // Both the vault GUID and the symbol revision GUID are needed; either one null or
                // empty rejects the drag.
                if ((string.IsNullOrEmpty(revGUID) == true) || (string.IsNullOrEmpty(vaultGUID) == true))
                {
                    return false;
                }

                IEDMS_Vault vault = vaultManager.GetInstalledVaultByGUID(vaultGUID);

                if (vault == null)
                {
                    return false;
                }
                using ComWrapper<IEDMS_Vault> vaultCom = new ComWrapper<IEDMS_Vault>(vault);
                // The flags are built from a one-element array of default flag values.
                TEDMS_VaultFlags flags = new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]);


                // Get revision from guid.
                IULB_ItemRevisionsResult revisionResult = vault.GetItemRevisionsByGUID(revGUID, flags, null, null);
                // The revision query result is cast to a record result list; a false success flag
                // rejects the drag.
                IEDM_RecordResultList resultList = revisionResult.GetResult() as IEDM_RecordResultList;
                using ComWrapper<IEDM_RecordResultList> resultListCom = new ComWrapper<IEDM_RecordResultList>(resultList);

                // Things didn't go well..
                if (resultList.GetSuccess() == false)
                {
                    return false;
                }
                using ComWrapper<IULB_ItemRevision> rev = new ComWrapper<IULB_ItemRevision>(revisionResult.GetFirstItemRevision());

                // Begin the placement process of the Generic Component.
                bool handleDrop = BeginDragVaultComponent(dragGenericComponent, vaultGUID, revGUID);

                // Store the current state of the preview.
                dragGenericComponent.SetSymbolLoaded(handleDrop);

                return handleDrop;
            }
        }

        private bool BeginDragVaultComponent(IDragDropGenericComponentObject dragGenericComponent, string vaultGuid, string revisionGuid)
        {
            // The library interface is wrapped so it is released when the method returns.
            ILibraryInterface library = EDP.Utils.GetLibraryInterface();

            using ComWrapper<ILibraryInterface> libraryCom = new ComWrapper<ILibraryInterface>(library);
            {
                // Obtain the default placement properties from the vault object.
                string retrievedParameters = library.GetGenericComponentPlacementParameters(dragGenericComponent.GetVaultGUID(), dragGenericComponent.GetSymbolRevisionGUID(), dragGenericComponent.GetFootprintRevisionGUID(), dragGenericComponent.GetTemplateGUID(), dragGenericComponent.GetParameters());
                // A null or empty parameter string means the library gave nothing to place, so the
                // drag does not start.
                if( string.IsNullOrEmpty( retrievedParameters ) == true )
                    return false;

                Dictionary <string, string> placementSettings = ParameterUtils.ParseParametersStateString(retrievedParameters);
                // Both the raw string and its parsed form go to the base class, which starts the
                // integrated-component drag.
                return BeginDragIntegratedComponent(retrievedParameters, placementSettings, dragGenericComponent);
            }
        }

        //----------------------------------------------------------------------------
        //                      method HandleLeave                              //
        //----------------------------------------------------------------------------
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            IDragDropGenericComponentObject dragGenericComponent = dragDropObject as IDragDropGenericComponentObject;
            if ((dragGenericComponent != null) && (GetGlobalComponent() != null))
            {
                // The preview is erased only in integrated mode, but the drawn flag is cleared in
                // any mode.
                if (dragGenericComponent.GetSymbolDrawn())
                {
                    if( DragMode == DragVaultComponentMode.IntegratedComponent)
                    {
                        ExportToScreenInvert(GetGlobalComponent());   
                    }
                    dragGenericComponent.SetSymbolDrawn(false);
                }
                
                // Leave uses DragLeavePostProcess, not the PostProcess that drop uses, and only
                // when both the object and global component exist.
                DragLeavePostProcess();
            }
        }

        //----------------------------------------------------------------------------
        //                      method HandleDrop                               //
        //----------------------------------------------------------------------------
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            IDragDropGenericComponentObject dragGenericComponent = dragDropObject as IDragDropGenericComponentObject;
            if ((dragGenericComponent == null) || (SchDocument == null))
            {
                return;
            }

            // If the drag never loaded, nothing is placed, but PostProcess still runs.
            if (!dragGenericComponent.GetSymbolLoaded())
            {
                PostProcess();
                return;
            }

            Dictionary<string, string> placementSettings = ParameterUtils.ParseParametersStateString(dragGenericComponent.GetParameters());


            if (DragMode == DragVaultComponentMode.IntegratedComponent)
            {
                // Keys are matched case-insensitively; Add throws on a repeated key, and the keys
                // added here are all different.
                Dictionary<string, string> properties = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
                properties.Add("ModalMode", "True");
                // Switch from using the PlaceIntegratedComponentWithVaultProperties to using the standard flow to place the component.
                IGraphicalObject thingToPlace = GetGlobalComponent();
                // Runs PostProcess and returns when there is no component to place.
                if (thingToPlace == null)
                {
                    PostProcess();
                    return;
                }
                // The drop point is the preview's current location, written as text: a preview at
                // (1200, -300) gives Location.x "1200" and Location.y "-300".
                TLocation thingLocation = thingToPlace.GetState_Location();
                properties.Add("Location.x", thingLocation.X.ToString());
                properties.Add("Location.y", thingLocation.Y.ToString());


                // The PlacingFromDatabase parameter matters. It's how we know we need to support parameter updates from the database later.
                if (placementSettings.TryGetValue("PlacingFromDatabase", out string placingFromDB))
                {
                    properties.Add("PlacingFromDatabase", placingFromDB);
                }
                
                string parameterString = ParameterUtils.JoinParametersIntoString(properties);
                using ComWrapper<ISCH_GraphicalViewInterface> graphicalViewCom = new ComWrapper<ISCH_GraphicalViewInterface>(SchDocument.ServerDocument().GetFirstGraphicalView());
                {
                    //Place the new component.
                    IGraphicalObject placementResult = null;
                    // The preview object is passed in, and EPM_NoConnect is the placement mode;
                    // with no object editor nothing is placed and the result stays null.
                    ObjectEditor?.PlaceObject(TObjectId.eSchComponent, new System.Text.StringBuilder(parameterString), true, TPlacementMode.EPM_NoConnect, SchDocument, graphicalViewCom.Value, ref placementResult, thingToPlace, 0);
                    if (placementResult != null)
                    {
                        // Only a placed result is invalidated so it gets redrawn.
                        placementResult.GraphicallyInvalidate();
                    }
                }
            }
            // Runs for every drop that gets this far, placed or not.
            PostProcess();
        }
        #endregion
    }
}
