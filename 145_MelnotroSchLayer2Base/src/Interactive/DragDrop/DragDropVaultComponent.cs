/*
 * Drop target that previews and places a vault item dragged over a schematic document, either as
 * an integrated component or as a managed sheet symbol. HandleEnter parses the drag object's
 * parameters and looks the revision up by vault and revision GUID. Its content type then picks a
 * branch that sets DragMode; the sheet branch keeps the created symbol in deviceSheet. HandleLeave
 * clears a drawn preview and discards an unplaced sheet, while HandleDrop places the component
 * through the object editor or registers the sheet.
 */
using Basic;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_Library;
using RT_LibraryInterface;
using RT_PerformanceAnalytics;
using SCHInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Attributes;
using Melnotro.Sch.Interfaces.Editor;
using Rt_EDMS;
using DragDropTargetMode = Melnotro.Sch.Layer2Base.Interactive.DragDrop.DragDropTargetBase.DragVaultComponentMode;

namespace Melnotro.Sch.Layer2Base.Interactive.DragDrop;

public class DragDropVaultComponent : DragDropTargetBase
{
    /// <summary>
    /// Holds the sheet symbol created when a managed sheet is dragged in. It lives until a drop
    /// registers it or a leave with a loaded symbol destroys it, and is set to null in both cases.
    /// </summary>
    private ISchSheetSymbol deviceSheet;

    public DragDropVaultComponent(ISchDocument schDocument, ISCHPainter painter) : base(schDocument, painter)
    {
    }

    /// <summary>
    /// Reports no rectangle unless the drag object is a vault component whose symbol is both loaded
    /// and drawn. The rectangle comes from the full bounds of either the global component or the
    /// device sheet, chosen by DragMode. In any other mode it stays the default rectangle, yet true
    /// is still returned.
    /// </summary>
    protected override bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br)
    {
        br = new TCoordRect();
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        if (dragVaultComponent == null || !dragVaultComponent.GetSymbolLoaded() || !dragVaultComponent.GetSymbolDrawn())
        {
            return false;
        }

        ISch_GraphicalObject component = null;
        if (this.DragMode == DragDropTargetMode.IntegratedComponent)
        {
            component = this.GetGlobalComponent() as ISch_GraphicalObject;
            br = component.BoundingRectangle_Full();
        }
        else if (this.DragMode == DragDropTargetMode.DeviceSheet)
        {
            component = this.deviceSheet as ISch_GraphicalObject;
            br = component.BoundingRectangle_Full();
        }
        return true;
    }

    /// <summary>
    /// Drag objects that are not vault components count as not loaded here and as not drawn below,
    /// and the setters ignore them.
    /// </summary>
    protected override bool GetSymbolLoaded(IDragDropObject dragDropObject)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        return dragVaultComponent != null && dragVaultComponent.GetSymbolLoaded();
    }

    protected override void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        dragVaultComponent?.SetSymbolLoaded(loaded);
    }

    protected override bool GetSymbolDrawn(IDragDropObject dragDropObject)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        return dragVaultComponent != null && dragVaultComponent.GetSymbolDrawn();
    }

    protected override void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        dragVaultComponent?.SetSymbolDrawn(drawn);
    }

    /// <summary>
    /// In sheet mode the sheet symbol stands in as the global component, so base-class code and the
    /// calls in this class act on the sheet.
    /// </summary>
    protected override IGraphicalObject GetGlobalComponent()
    {
        return DragMode == DragDropTargetMode.DeviceSheet ? this.deviceSheet : base.GetGlobalComponent();
    }

    protected override bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        if (dragVaultComponent == null)
        {
            return false;
        }

        IEDMS_VaultManager vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();
        // Entry is refused before PreProcess when no global component exists; any refusal further
        // down returns false after PreProcess has already run.
        if (GetGlobalComponent() == null)
        {
            return false;
        }

        this.PreProcess();

        // The drag object's parameter-state string supplies the start time, VaultGUID and
        // RevisionGUID; both GUIDs must be non-empty to go on.
        Dictionary<string, string> @params = Melnotro.Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(dragVaultComponent.GetSymbolParametersSafe());
        LookupStartTimeFromParams(@params);
        this.PlacementSource = TPlacementSource.PLACEMENT_SRC_VAULT_MANAGED;

        @params.TryGetValue("VaultGUID", out string vaultGuid);
        @params.TryGetValue("RevisionGUID", out string revGuid);

        if (string.IsNullOrEmpty(revGuid) || string.IsNullOrEmpty(vaultGuid))
        {
            return false;
        }

        IEDMS_Vault vault = vaultManager.GetInstalledVaultByGUID(vaultGuid);
        if (vault == null)
        {
            return false;
        }
        // The three wrappers are disposed in reverse order as their using blocks end, on every
        // return path: item revision, then record result, then vault.
        using (new ComWrapperExt<IEDMS_Vault>(vault, vaultManager))
        {
            TEDMS_VaultFlags flags = new TEDMS_VaultFlags(TEDMS_VaultFlag.EDMS_FLAG_VAULT_DONT_ALLOW_LOCKED_ITEMS);
            IULB_ItemRevisionsResult revisionsResult = vault.GetItemRevisionsByGUID(revGuid, flags);
            IEDM_RecordResultList recordResult = revisionsResult.GetResult();
            using (new ComWrapperExt<IEDM_RecordResultList>(recordResult, revisionsResult))
            {
                if (!recordResult.GetSuccess())
                {
                    return false;
                }

                // Only the first item revision is examined. A content-type GUID equal to the fixed
                // value, compared case-insensitively, takes the managed-sheet branch; any other
                // value takes the component branch.
                using (ComWrapperExt<IULB_ItemRevision> itemRevisionWrapper = new ComWrapperExt<IULB_ItemRevision>(revisionsResult.GetFirstItemRevision(), revisionsResult))
                {
                    // Start drag sch sheet object
                    bool result = string.Equals(itemRevisionWrapper.Value.GetContentTypeGUID(),
                                          "CB55DA5A-E317-11DF-B822-12313F0024A2", StringComparison.OrdinalIgnoreCase)
                        ? this.BeginDragVaultManagedSheet(vault, itemRevisionWrapper.Value)
                        : this.BeginDragVaultComponent(dragVaultComponent, vaultGuid, revGuid);
                    // Recording the outcome as the loaded flag lets GetBoundingRectangle,
                    // HandleLeave and HandleDrop tell whether the branch set anything up.
                    dragVaultComponent.SetSymbolLoaded(result);
                    return result;
                }
            }
        }
    }

    /// <summary>
    /// Fetches placement parameters from the library interface by vault and revision GUID, and an
    /// empty string refuses the drag. Otherwise the parsed dictionary configures the base class
    /// and, together with the raw string, starts the integrated-component drag.
    /// </summary>
    private bool BeginDragVaultComponent(IDragDropVaultComponent dragVaultComponent, string vaultGuid, string revisionGuid)
    {
        string componentPlacementParameters = IoCProvider.Resolve<ILibraryInterface>().GetComponentPlacementParameters(TLibIdentifierKind.EDMS, vaultGuid, revisionGuid);
        if (string.IsNullOrEmpty(componentPlacementParameters))
        {
            return false;
        }
        Dictionary<string, string> placementParams = Melnotro.Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(componentPlacementParameters);
        this.SetupFromPlacementParameters(placementParams);
        return this.BeginDragIntegratedComponent(componentPlacementParameters, placementParams, dragVaultComponent);
    }

    private bool BeginDragVaultManagedSheet(IEDMS_Vault vault, IULB_ItemRevision itemRevision)
    {
        // DragMode switches to DeviceSheet before anything can fail, so it stays DeviceSheet even
        // when no symbol is created.
        this.DragMode = DragDropTargetMode.DeviceSheet;
        string vaultGuid = vault.GetVaultGUID();
        string revisionGuid = itemRevision.GetGUID();

        Dictionary<string, string> placeParam = new(StringComparer.OrdinalIgnoreCase)
        {
            { "SymbolType", Rt_Schematic.Consts.cSheetSymbolTypeStrings[TSheetSymbolType.Placement] },
            { "SourceSheetID", GetManagedSheetPath(vaultGuid, revisionGuid) },
            { "DesignItemID", itemRevision.GetHRID() },
            { "SourceLibraryName", vault.GetHRID() },
            { "VaultGUID", vaultGuid },
            { "RevisionGUID", revisionGuid },
            { "RevisionName", itemRevision.GetName() }
        };

        this.deviceSheet = IoCProvider.Resolve<IExternalDataAccess>().CreateSheetSymbolFromDocument(this.SchDocument, placeParam);

        if (this.deviceSheet == null)
        {
            return false;
        }

        // Placement started here is finished by FinalizePlacementProcess in either HandleLeave or
        // HandleDrop.
        this.SchDocument.InitiatePlacementProcess(this.deviceSheet);

        // The whole-document hot-spot array is reset before the document's object hot spots are
        // added, so spots from an earlier drag do not pile up; duplicate locations are then
        // removed.
        IHotSpotArray hotSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
        hotSpots.Reset();
        hotSpots.AddObjectHotSpots(this.SchDocument);
        hotSpots.RemoveRedundantLocations();

        return true;
    }

    /// <summary>
    /// Returns an empty path when there is no workspace, no focused project, or the focused project
    /// is an integrated library. Otherwise it resolves the document revision from both GUIDs
    /// against the project's full path.
    /// </summary>
    private string GetManagedSheetPath(string vaultGuid, string revisionGuid)
    {
        IWorkspace? workspace = IoCProvider.ResolveOptional<IWorkspace>();
        IProject focusedProject = workspace?.DM_FocusedProject();
        return focusedProject != null && focusedProject.DM_ObjectKind() != TWorkspaceObjectId.OBJECT_INTEGRATEDLIBRARY
            ? SchDataModel.Instance.Helper.GetDocumentRevisionFromGUIDs(vaultGuid, revisionGuid, focusedProject.DM_ProjectFullPath(), string.Empty)
            : string.Empty;
    }

    /// <summary>
    /// Objects that are not vault components are ignored, with no post-processing. A drawn preview,
    /// taken from the sheet or the global component by mode, is passed to ExportToScreenInvert and
    /// marked not drawn.
    /// </summary>
    protected override void HandleLeave(IDragDropObject dragDropObject)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        if (dragVaultComponent != null)
        {
            if (dragVaultComponent.GetSymbolDrawn())
            {
                if (this.DragMode == DragDropTargetMode.IntegratedComponent)
                {
                    this.ExportToScreenInvert(this.GetGlobalComponent());
                }
                else if (this.DragMode == DragDropTargetMode.DeviceSheet)
                {
                    this.ExportToScreenInvert(this.deviceSheet);
                }
                dragVaultComponent.SetSymbolDrawn(false);
            }

            // A loaded sheet was never placed, so it is finalized, destroyed and released
            // here, whether or not its preview was drawn.
            if (this.DragMode == DragDropTargetMode.DeviceSheet && dragVaultComponent.GetSymbolLoaded() && this.deviceSheet != null)
            {
                this.SchDocument.FinalizePlacementProcess(this.deviceSheet);
                this.deviceSheet.DestroyObject();
                this.deviceSheet = null;
            }

            // Runs for every vault component that leaves, in either mode, whether or not it was
            // loaded or drawn.
            this.DragLeavePostProcess();
        }
    }

    protected override void HandleDrop(IDragDropObject dragDropObject)
    {
        IDragDropVaultComponent dragVaultComponent = dragDropObject as IDragDropVaultComponent;
        if (dragVaultComponent == null)
        {
            return;
        }
        // Nothing was set up on enter, so only post-processing runs and nothing is placed.
        if (!dragVaultComponent.GetSymbolLoaded())
        {
            this.PostProcess();
            return;
        }
        Dictionary<string, string> dragParams = Melnotro.Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(dragVaultComponent.GetSymbolParametersSafe());

        if (this.DragMode == DragDropTargetMode.IntegratedComponent)
        {
            // The parameters carry ModalMode, the preview's current location and, if the drag
            // supplied it, PlacingFromDatabase. A preview at (1200, 3400) yields Location.x of
            // 1200 and Location.y of 3400.
            Dictionary<string, string> placeParam = new(StringComparer.OrdinalIgnoreCase) { { "ModalMode", "True" } };
            IGraphicalObject globalComponent = this.GetGlobalComponent();
            TLocation location = globalComponent.GetState_Location();
            placeParam.Add("Location.x", location.X.ToString());
            placeParam.Add("Location.y", location.Y.ToString());

            if (dragParams.TryGetValue("PlacingFromDatabase", out string pfd))
            {
                placeParam.Add("PlacingFromDatabase", pfd);
            }
            string placeParameters = Melnotro.Edp.Classes.StringParameters.ParameterUtils.JoinParametersIntoString(placeParam);

            ISCH_DocumentInterface documentInterface = this.SchDocument.ServerDocument();
            // Placement goes through the document's first graphical view, whose wrapper is
            // disposed as soon as PlaceObject returns.
            using (ComWrapperExt<ISCH_GraphicalViewInterface> viewWrapper = new ComWrapperExt<ISCH_GraphicalViewInterface>(documentInterface.GetFirstGraphicalView(), documentInterface))
            {
                this.PlaceObject(placeParameters, viewWrapper.Value, globalComponent);
            }
        }
        else if (this.DragMode == DragDropTargetMode.DeviceSheet)
        {
            // fire usage statistics event to inform library web service about placement
            dragParams.TryGetValue("VaultGuid", out string vaultGuid);
            dragParams.TryGetValue("RevisionGuid", out string revGuid);

            AnalyticsMonitorUtils.AnalyticsTrackFeature("CommandsSch", "PlaceManagedSheet");
            Melnotro.Edp.Classes.DataHelpers.VaultStatisticManager.SendStatistic(vaultGuid, revGuid, string.Empty);

            // End drag sheet object
            this.SchDocument.FinalizePlacementProcess(this.deviceSheet);
            this.SchDocument.I_RegisterInDocument(this.deviceSheet);
            this.deviceSheet.GraphicallyInvalidate();
            // Clearing the field keeps a later HandleLeave from destroying the sheet that is now
            // registered in the document.
            this.deviceSheet = null;
        }

        this.PostProcess();
    }

    /// <summary>
    /// Places a component-type object interactively from the parameter string, view and global
    /// component. The editor hands back the placed object through the ref argument; it is
    /// invalidated for redraw when present and returned, possibly null.
    /// </summary>
    protected virtual IGraphicalObject PlaceObject(string parametersString, ISCH_GraphicalViewInterface graphicalView, IGraphicalObject globalComponent)
    {
        IGraphicalObject pl = null;
        this.ObjectEditor.PlaceObject(TObjectId.OBJ_TYPE_COMPONENT, new System.Text.StringBuilder(parametersString), true, TPlacementMode.Interactive, this.SchDocument, graphicalView, ref pl, globalComponent, default);
        pl?.GraphicallyInvalidate();
        return pl;
    }
}
