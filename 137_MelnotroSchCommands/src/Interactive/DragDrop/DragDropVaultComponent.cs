/*
 * Drives dragging a vault item onto a schematic document through the base drag-drop target's
 * enter, leave and drop hooks. HandleEnter reads the vault and revision GUIDs from the drag
 * object's parameter string, looks up the revision and picks one of two paths. If the revision's
 * content type matches a fixed GUID, it builds a temporary sheet symbol and switches DragMode to
 * DeviceSheet. Otherwise it fetches library placement parameters and starts an
 * integrated-component drag in the base class. The deviceSheet field and the drag object's loaded
 * and drawn flags are shared by all three hooks: leave erases and tears down what enter built, and
 * drop registers it in the document.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Sch;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.AsyncOperations;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Layer2;
using Melnotro.Sch.Layer2Base;
using Basic;
using JetBrains.Annotations;
using rt_basic;
using RT_ClientServerInterface;
using RT_DragDrop;
using Rt_EDMS;
using RT_Library;
using RT_LibraryInterface;
using RT_PerformanceAnalytics;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;
using TypeAliases;
using ViewInterface;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    public class DragDropVaultComponent : DragDropTargetBase
    {
        /// <summary>
        /// Temporary sheet symbol used only in DeviceSheet mode. It is set by
        /// BeginDragVaultManagedSheet and cleared either by HandleLeave, after it is destroyed, or
        /// by HandleDrop, after it is registered.
        /// </summary>
        private ISchSheetSymbol deviceSheet;

        public DragDropVaultComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
        {
        }

        /// <summary>
        /// Returns true whenever the symbol is both loaded and drawn, even if no object exists to
        /// measure and br stays default. Otherwise it returns false with a default rectangle.
        /// </summary>
        protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
        {
            br = default(TCoordRect);
            if (dragDropObject is IDragDropVaultComponent dragVaultComponent)
            {
                if (dragVaultComponent.GetSymbolLoaded() && dragVaultComponent.GetSymbolDrawn())
                {
                    if (DragMode == DragVaultComponentMode.IntegratedComponent)
                    {
                        if (GetGlobalComponent() is ISch_GraphicalObject sch_go)
                        {
                            br = sch_go.BoundingRectangle_Full();
                        }
                    }
                    else if (DragMode == DragVaultComponentMode.DeviceSheet)
                    {
                        if (deviceSheet is ISch_GraphicalObject dsSch_go)
                        {
                            br = dsSch_go.BoundingRectangle_Full();
                        }
                    }

                    // Reached even when neither mode branch assigned br, so callers get true with
                    // an empty rectangle in that case.
                    return true;
                }
            }

            return false;
        }

        protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
        {
            return dragDropObject is IDragDropVaultComponent dragVaultComponent && dragVaultComponent.GetSymbolLoaded();
        }

        protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
        {
            if (dragDropObject is IDragDropVaultComponent dragVaultComponent)
            {
                dragVaultComponent.SetSymbolLoaded(loaded);
            }
        }

        protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
        {
            return dragDropObject is IDragDropVaultComponent dragVaultComponent && dragVaultComponent.GetSymbolDrawn();
        }

        protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
        {
            if (dragDropObject is IDragDropVaultComponent dragVaultComponent)
            {
                dragVaultComponent.SetSymbolDrawn(drawn);
            }
        }

        /// <summary>
        /// In DeviceSheet mode the sheet symbol stands in for the component, so base helpers that
        /// draw or measure the global component act on the sheet instead.
        /// </summary>
        [CanBeNull]
        protected override IGraphicalObject GetGlobalComponent()
        {
            if (DragMode == DragVaultComponentMode.DeviceSheet)
            {
                return deviceSheet;
            }

            return base.GetGlobalComponent();
        }

        /// <summary>
        /// Returns false, leaving the loaded flag untouched, for a non-vault drag object, a missing
        /// global component, missing GUIDs, an uninstalled vault or a failed revision lookup. Only
        /// after the revision lookup succeeds is the loaded flag set, from the chosen path's
        /// outcome.
        /// </summary>
        protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
        {
            if (!(dragDropObject is IDragDropVaultComponent dragVaultComponent))
            {
                return false;
            }

            IEDMS_VaultManager vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();

            if (GetGlobalComponent() == null)
            {
                return false;
            }

            // Runs before parameters are read, so it runs even when one of the later checks
            // rejects the drag.
            PreProcess();

            Dictionary<string, string> dicParameters = global::DXP.DragDropExtensions.GetSymbolParametersSafe(dragVaultComponent).ParseParametersStateString();
            LookupStartTimeFromParams(dicParameters);

            PlacementSource = TPlacementSource.psBrowserDrag;

            const string cVaultGuidParamName = "VaultGUID";
            const string cRevisionGuidParamName = "RevisionGUID";

            // A missing key leaves the value null, which the emptiness check below rejects. For
            // example, a parameter string with only VaultGUID present returns false.
            dicParameters.TryGetValue(cVaultGuidParamName, out string vaultGuid);
            dicParameters.TryGetValue(cRevisionGuidParamName, out string revGuid);


            if (string.IsNullOrEmpty(revGuid) || string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            IEDMS_Vault vault = vaultManager.GetInstalledVaultByGUID(vaultGuid);
            if (vault == null)
            {
                return false;
            }

            // Ties the vault's lifetime to the manager it came from for the rest of this block, so
            // every early return below still disposes the wrapper.
            using (new ComWrapperExt<IEDMS_Vault>(vault, vaultManager))
            {
                TEDMS_VaultFlags errorMessageFlag = new TEDMS_VaultFlags(TEDMS_VaultFlag.evfEmitErrorMessage);
                // Asks the vault to emit its own error message on failure. The result's success
                // flag is then checked before any revision is used.
                IULB_ItemRevisionsResult itemRevisionsResult = vault.GetItemRevisionsByGUID(revGuid, errorMessageFlag, null, null);

                IEDM_RecordResultList resultList = itemRevisionsResult.GetResult() as IEDM_RecordResultList;
                using (new ComWrapperExt<IEDM_RecordResultList>(resultList, itemRevisionsResult))
                {

                    if (!resultList.GetSuccess())
                    {
                        return false;
                    }

                    // Only the first revision in the result is used, wrapped together with the
                    // result it came from.
                    using (ComWrapperExt<IULB_ItemRevision> itemRevision = new ComWrapperExt<IULB_ItemRevision>(itemRevisionsResult.GetFirstItemRevision(), itemRevisionsResult))
                    {
                        bool success;
                        // The content type GUID is compared case-insensitively against a fixed
                        // value. A match takes the sheet path and anything else takes the
                        // component path.
                        if (string.Equals(itemRevision.Value.GetContentTypeGUID(), "CB55DA5A-E317-11DF-B822-12313F0024A2", StringComparison.OrdinalIgnoreCase))
                        {
                            success = BeginDragVaultManagedSheet(vault, itemRevision.Value);
                        }
                        else
                        {
                            success = BeginDragVaultComponent(dragVaultComponent, vaultGuid, revGuid);
                        }

                        // HandleDrop tests this flag to decide between placing and only
                        // post-processing. HandleLeave tests it to decide whether to tear down the
                        // temporary sheet.
                        dragVaultComponent.SetSymbolLoaded(success);

                        return success;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the placement parameter string for this vault revision from the library interface
        /// and returns false if it is empty. Otherwise it parses the string, configures the base
        /// from the parsed values, and hands both the raw and parsed forms to the base
        /// integrated-component drag.
        /// </summary>
        private bool BeginDragVaultComponent(IDragDropVaultComponent dragVaultComponent, string vaultGuid, string revisionGuid)
        {
            ILibraryInterface libraryInterface = IoCProvider.Resolve<ILibraryInterface>();
            string strParams = libraryInterface.GetComponentPlacementParameters(TLibIdentifierKind.eLIBID_VaultRevision, vaultGuid, revisionGuid);

            if (string.IsNullOrEmpty(strParams))
            {
                return false;
            }

            Dictionary<string, string> componentState = strParams.ParseParametersStateString();
            SetupFromPlacementParameters(componentState);

            return BeginDragIntegratedComponent(strParams, componentState, dragVaultComponent);
        }

        /// <summary>
        /// DragMode is switched before the sheet is created, so after a failed creation the mode
        /// stays DeviceSheet with deviceSheet null, and HandleEnter records the drag as not loaded.
        /// </summary>
        private bool BeginDragVaultManagedSheet(IEDMS_Vault vault, IULB_ItemRevision itemRevision)
        {
            DragMode = DragVaultComponentMode.DeviceSheet;

            string vaultGuid = vault.GetVaultGUID();
            string revisionGuid = itemRevision.GetGUID();

            // Keys are matched case-insensitively. SourceSheetID may be an empty string when
            // GetManagedSheetPath finds no usable focused project.
            Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"SymbolType", Rt_Schematic.Consts.cSheetSymbolTypeStrings[TSheetSymbolType.eSheetSymbolType_DesignItem]},
                {"SourceSheetID",  GetManagedSheetPath(vaultGuid, revisionGuid)},
                {"DesignItemID",  itemRevision.GetHRID()},
                {"SourceLibraryName",  vault.GetHRID()},
                {"VaultGUID",  vaultGuid},
                {"RevisionGUID",  revisionGuid},
                {"RevisionName", itemRevision.GetName()},
            };

            IExternalDataAccess externalDataAccess = IoCProvider.Resolve<IExternalDataAccess>();
            deviceSheet = externalDataAccess.CreateSheetSymbolFromDocument(SchDocument, parameters);

            if (deviceSheet == null)
            {
                return false;
            }

            // Indicate placement process
            SchDocument.InitiatePlacementProcess(deviceSheet);


            // Setup hotspot info
            IHotSpotArray hsa = DataModel.EngineObjects.Utils.HotSpot.HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            // Rebuilds the whole-document hotspot array from the document's current objects and
            // drops duplicate locations, so snapping during the drag sees up-to-date positions.
            hsa.Reset();
            hsa.AddObjectHotSpots(SchDocument);
            hsa.RemoveRedundantLocations();

            return true;
        }

        /// <summary>
        /// Returns an empty string if no workspace is registered, no project has focus, or the
        /// focused project's kind is evwoNone. Otherwise it asks the data model helper for the
        /// revision's document path relative to that project's full path.
        /// </summary>
        private string GetManagedSheetPath(string vaultGuid, string revisionGuid)
        {
            IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
            IProject currentProject = workspace?.DM_FocusedProject();

            if (currentProject != null && currentProject.DM_ObjectKind() != TWorkspaceObjectId.evwoNone)
            {
                return SchDataModel.Instance.Helper.GetDocumentRevisionFromGUIDs(vaultGuid, revisionGuid,
                    currentProject.DM_ProjectFullPath(), string.Empty);

            }

            return string.Empty;
        }

        /// <summary>
        /// Does nothing unless the object is a vault drag and a document is present. In that case
        /// DragLeavePostProcess always runs, after any erase and teardown.
        /// </summary>
        protected override void HandleLeave(IDragDropObject dragDropObject)
        {
            if (dragDropObject is IDragDropVaultComponent dragVaultComponent && SchDocument != null)
            {
                if (dragVaultComponent.GetSymbolDrawn())
                {
                    if (DragMode == DragVaultComponentMode.IntegratedComponent)
                    {
                        // Erases the shown preview by drawing the current component inverted. The
                        // drawn flag is then cleared so a repeated leave does not draw it again.
                        ExportToScreenInvert(GetGlobalComponent());
                    }
                    else if (DragMode == DragVaultComponentMode.DeviceSheet)
                    {
                        if (deviceSheet != null)
                        {
                            ExportToScreenInvert(deviceSheet);
                        }
                    }

                    dragVaultComponent.SetSymbolDrawn(false);
                }

                // The temporary sheet is torn down only when loading succeeded, drawn or not;
                // placement is finalized before the object is destroyed.
                if (DragMode == DragVaultComponentMode.DeviceSheet && deviceSheet != null && dragVaultComponent.GetSymbolLoaded())
                {
                    SchDocument.FinalizePlacementProcess(deviceSheet);
                    deviceSheet.DestroyObject();
                    deviceSheet = null;
                }

                DragLeavePostProcess();
            }
        }

        /// <summary>
        /// A drop whose symbol never loaded only post-processes. Otherwise the mode decides whether
        /// the component is placed through the object editor or the temporary sheet becomes a real
        /// document object. PostProcess runs at the end in both cases.
        /// </summary>
        protected override void HandleDrop(IDragDropObject dragDropObject)
        {
            if (!(dragDropObject is IDragDropVaultComponent dragVaultComponent) || SchDocument == null)
            {
                return;
            }

            if (!dragVaultComponent.GetSymbolLoaded())
            {
                PostProcess();
                return;
            }

            Dictionary<string, string> dicParameters = global::DXP.DragDropExtensions.GetSymbolParametersSafe(dragVaultComponent).ParseParametersStateString();

            if (DragMode == DragVaultComponentMode.IntegratedComponent)
            {
                // A fresh, case-insensitive parameter set is built instead of reusing the drag
                // parameters. Of those, only PlacingFromDatabase is copied across.
                Dictionary<string, string> newParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                newParameters.Add("ModalMode", "True");

                IGraphicalObject globalComponent = GetGlobalComponent();
                // The drop position is taken from the component's last drag location. For example,
                // a location of (1000, 2000) gives Location.x = "1000" and Location.y = "2000",
                // formatted by ToString().
                TLocation componentLocation = globalComponent.GetState_Location();
                newParameters.Add("Location.x", componentLocation.X.ToString());
                newParameters.Add("Location.y", componentLocation.Y.ToString());

                if (dicParameters.TryGetValue("PlacingFromDatabase", out string databaseParam))
                {
                    newParameters.Add("PlacingFromDatabase", databaseParam);
                }

                string parametersString = newParameters.JoinParametersIntoString();
                var sd = SchDocument.ServerDocument();
                // The document's first graphical view is wrapped together with its server document
                // for the duration of the placement.
                using (ComWrapperExt<ISCH_GraphicalViewInterface> graphicalView = new ComWrapperExt<ISCH_GraphicalViewInterface>(sd.GetFirstGraphicalView(), sd))
                {
                    PlaceObject(parametersString, graphicalView.Value, globalComponent);
                }
            }
            else if (DragMode == DragVaultComponentMode.DeviceSheet && deviceSheet != null)
            {
                const string cVaultGuidParamName = "VaultGuid";
                const string cRevisionGuidParamName = "RevisionGuid";

                dicParameters.TryGetValue(cVaultGuidParamName, out string vaultGuid);
                dicParameters.TryGetValue(cRevisionGuidParamName, out string revisionGuid);

                AnalyticsMonitorUtils.AnalyticsTrackFeature("CommandsSch", "PlaceManagedSheet");
                VaultStatisticManager.SendStatistic(vaultGuid, revisionGuid, string.Empty);

                // Placement is finalized before the sheet is registered and invalidated, matching
                // the order HandleLeave uses before destroying it.
                SchDocument.FinalizePlacementProcess(deviceSheet);

                SchDocument.I_RegisterInDocument(deviceSheet);
                deviceSheet.GraphicallyInvalidate();

                // Clearing the field hands the sheet over to the document, so a later HandleLeave
                // skips its teardown branch and does not destroy it.
                deviceSheet = null;
            }

            PostProcess();
        }

        /// <summary>
        /// Returns null when there is no ObjectEditor or no object was created. Otherwise it places
        /// a component from the parameter string, showing the hosting document and passing the
        /// dragged global component along. It then invalidates the new object so it is redrawn.
        /// </summary>
        [CanBeNull]
        protected virtual IGraphicalObject PlaceObject(string parametersString, ISCH_GraphicalViewInterface graphicalView, IGraphicalObject globalComponent)
        {
            IGraphicalObject newObject = null;
            ObjectEditor?.PlaceObject(TObjectId.eSchComponent, new System.Text.StringBuilder(parametersString), true, Rt_Schematic.TPlacementMode.pmShowHostingDocument, SchDocument, graphicalView, ref newObject, globalComponent, 0d);
            if (newObject != null)
            {
                newObject.GraphicallyInvalidate();
            }

            return newObject;
        }

    }
}
