/*
 * Routes interactive schematic editing requests (placing, moving, in-place text editing, property
 * editing, roll-over editing and replacing) to a per-object-type editor. Editors are looked up by
 * object id in a map that is built lazily. Objects with a nonzero union index go to one shared
 * union editor instead. Each synchronous public method blocks on its async counterpart through the
 * view's command runner. Around each operation the server's probes timer is saved, switched off
 * and later restored. When a placement or move keeps running after the call returns, that restore
 * is deferred into a callback keyed by an interactive event; OnInteractiveProcessFinishing and
 * OnInteractiveProcessFinished later run those callbacks and drop them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.Exceptions;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using DataModelUtils = Melnotro.Edp.Classes.StringParameters.ParameterUtils;
using IWorkspace = RT_Workspace.IWorkspace;
using NamespaceAnalyticsSch = RT_AnalyticsSch;

namespace Melnotro.Sch.Commands.Editors;

public class ObjectGraphicalEditor : IObjectGraphicalEditor, IAsyncObjectGraphicalEditor
{
    private const string ObjectIdParam = "ObjectId";
    private const string ParametersParam = "Parameters";
    private const string ModeParam = "Mode";
    private const string IsPlacedObjectParam = "IsPlacedObject";
    private const string PlacedObjectDataParam = "PlacedObjectData";
    private const string IsGlobalObjectParam = "IsGlobalObject";
    private const string GlobalObjectDataParam = "GlobalObjectData";

    /// <summary>
    /// Shared between the placement and move methods, which set it, and CurrentObjectEditor and
    /// OnInteractiveProcessFinished, which use it to pick an editor. The cleanup code sets it back
    /// to eFirstObjectID, whose map entry is null, so later lookups find no editor.
    /// </summary>
    private TObjectId currentObjectId;

    /// <summary>
    /// Pending callbacks in registration order. RegisterCallback appends to this list;
    /// ProcessCallbacks runs and then removes only the records whose Event matches the event being
    /// processed.
    /// </summary>
    private readonly List<InteractiveEventRecord> callbacks = new List<InteractiveEventRecord>();

    /// <summary>
    /// Built on first access, so each instance gets its own editors. A null value marks an id with
    /// no editor. Lookups through TryGetValue treat a missing id like a null entry, while the
    /// methods that use the indexer throw KeyNotFoundException for ids not in the map.
    /// </summary>
    private readonly Lazy<Dictionary<TObjectId, EditorGraphicalObject>> objectEditors = new Lazy<Dictionary<TObjectId, EditorGraphicalObject>>(CreateAllObjectEditors);

    /// <summary>
    /// Used by every editing path to read, disable and restore the probes timer state around an
    /// interactive operation.
    /// </summary>
    private readonly ISCHServerInterface? schServer = IoCProvider.ResolveOptional<RT_ClientServerInterface.IServerModule>() as ISCHServerInterface;

    /// <summary>
    /// Handles every object whose union index is not 0, in both EditLocationAsync and
    /// EditLocationRollOverAsync.
    /// </summary>
    private readonly Lazy<EditorGraphicalObject> unionEditor = new Lazy<EditorGraphicalObject>(CreateEditorUnion);

    /// <summary>
    /// Resolved and queried on every access rather than cached, so a change in the product features
    /// is seen by the next placement.
    /// </summary>
    private static bool ModelessInteractiveProcesses
    {
        get
        {
            return IoCProvider.Resolve<RT_ProductFeatureInterfaces.IEDAFeatures>().ModelessInteractiveProcesses();
        }
    }

    /// <summary>
    /// Checked again on each access; every editing entry point gates on it.
    /// </summary>
    private static bool IsFunctionalityLicenseLevelFull => SchDataModel.Instance.Helper.IsFunctionalityLicenseLevelFull();

    private IPreferences? preferences;
    /// <summary>
    /// Resolved once on first use and then cached for the lifetime of this instance.
    /// </summary>
    private IPreferences Preferences => preferences ??= IoCProvider.Resolve<IPreferences>();

    private ISchematicUtils? schematicUtils;
    private ISchematicUtils SchematicUtils => schematicUtils ??= IoCProvider.Resolve<ISchematicUtils>();

    private NamespaceAnalyticsSch.IFeatureTracker? featureTracker;
    private NamespaceAnalyticsSch.IFeatureTracker FeatureTracker => featureTracker ??= IoCProvider.ResolveOptional<NamespaceAnalyticsSch.IAnalyticsSch>().FeatureTracker();

    /// <summary>
    /// Maps each object id to its editor. Ids that share an editor type still get separate
    /// instances; eWire and eNetLabelWire each get their own EditorWire, for example. This means
    /// ModalMode, EditingAborted and PlacementResult are tracked per id. The hot-spot factory, the
    /// preferences and the wirer manager are resolved once here and shared by the editors that take
    /// them.
    /// </summary>
    private static Dictionary<TObjectId, EditorGraphicalObject> CreateAllObjectEditors()
    {
        var hotSpotArrayFactory = HotSpotArrayFactory.Instance;

        var schematicUtils = IoCProvider.Resolve<ISchematicUtils>();
        var wirerProvider = schematicUtils.WirerManager();

        var preferences = IoCProvider.Resolve<IPreferences>();
        return new Dictionary<TObjectId, EditorGraphicalObject>
        {
            { TObjectId.eFirstObjectID, null },
            { TObjectId.eClipBoardContainer, new EditorClipboard() },
            { TObjectId.eText, new EditorText() },
            { TObjectId.eCollapsibleRText, null },
            { TObjectId.eSchCollapsibleRectangle, new EditorCollapsibleRectangle() },
            { TObjectId.eProbe, new EditorSimpleGraphicalObject() },
            { TObjectId.eRectangle, new EditorRectangle() },
            { TObjectId.eLine, new EditorLine() },
            { TObjectId.ePadSch, null },
            { TObjectId.eBusEntry, new EditorBusEntry() },
            { TObjectId.eArc, new EditorArc() },
            { TObjectId.eEllipticalArc, new EditorEllipticalArc() },
            { TObjectId.eRoundRectangle, new EditorRoundRectangle() },
            { TObjectId.eImage, new EditorImage() },
            { TObjectId.eSheetLine, new EditorLine() },
            { TObjectId.eTextFrame, new EditorText() },
            { TObjectId.eTableCell, null },
            { TObjectId.eEllipse, new EditorEllipse() },
            { TObjectId.eBlanket, new EditorSimpleGraphicalObject() },
            { TObjectId.ePolygon, new EditorPolygon() },
            { TObjectId.ePolyline, new EditorPolyline(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eNetLabelWire, new EditorWire(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eWire, new EditorWire(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eBezier, new EditorBezier(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eNetLabel, new EditorLabel(preferences) },
            { TObjectId.eHyperlink, new EditorHyperlink(preferences) },
            { TObjectId.eBusLabel, new EditorLabel(preferences) },
            { TObjectId.eDesignator, new EditorDesignator(preferences) },
            { TObjectId.eSchComponent, new EditorSchComponent() },
            { TObjectId.eParameter, new EditorParameter(preferences) },
            { TObjectId.eParameterSet, new EditorSimpleGraphicalObject() },
            { TObjectId.eParameterBlanket, null },
            { TObjectId.eConsParameter, new EditorLabel(preferences) },
            { TObjectId.eConsParameterBlanket, new EditorLabel(preferences) },
            { TObjectId.eFile, null },
            { TObjectId.eEmbeddedResourceFile, null },
            { TObjectId.eSymbol, new EditorSymbol() },
            { TObjectId.eSymbolBlanket, new EditorSimpleGraphicalObject() },
            { TObjectId.eLineSymBlanket, new EditorSimpleGraphicalObject() },
            { TObjectId.ePin, new EditorPin() },
            { TObjectId.ePort, new EditorPort() },
            { TObjectId.ePowerPort, new EditorPowerObject() },
            { TObjectId.eSheetEntry, new EditorSheetEntry() },
            { TObjectId.eSheetSymbol, new EditorSheetSymbol() },
            { TObjectId.eIndicatorBlanket, new EditorRectangle() },
            { TObjectId.eErrorMarker, null },
            { TObjectId.eForwardAnnotationRetain, null },
            { TObjectId.eForwardAnnotationAdd, null },
            { TObjectId.eError, null },
            { TObjectId.eInfo,  null },
            { TObjectId.ePreInstall,  null },
            { TObjectId.ePowerObject, new EditorPowerObject() },
            { TObjectId.eSrcDocInfo, null },
            { TObjectId.eSchDocInfo, null },
            { TObjectId.eHarnessConnector, new EditorHarnessConnector() },
            { TObjectId.eHarnessEntry, new EditorHarnessEntry() },
            { TObjectId.eHarnessConnectorType, new EditorLabel(preferences) },
            { TObjectId.eSignalHarness, new EditorWire(hotSpotArrayFactory, preferences, wirerProvider)  },
            { TObjectId.ePCBFootprint, null },
            { TObjectId.eSchDocument, null },
            { TObjectId.eComponentGroup, null },
            { TObjectId.eAccessSheet, null },
            { TObjectId.eDesignatorManager, null },
            { TObjectId.eSchCollapsiblePolygon, new EditorCollapsiblePolygon(wirerProvider) },
            { TObjectId.eMultimeter, new EditorRTFLink() },
            { TObjectId.eSymbolReferenceUID, null },
            { TObjectId.eFootprintReferenceUID, null },
            { TObjectId.eCommentThread, new EditorCommentThread()  },
            { TObjectId.eCommentThreadNote, new EditorCommentThread() },
            { TObjectId.eVirtualParameter, new EditorVirtualParameter() },
            { TObjectId.eScanner, new EditorSchComponent()  }, 
            { TObjectId.eHarnessWire, new EditorHarnessWire(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eHarnessSplice, new EditorHarnessSplice() },
            { TObjectId.eHarnessLayoutLabel, new EditorHarnessLayoutLabel() },
            { TObjectId.eHarnessLayoutConnectionPoint, new EditorHarnessLayoutConnectionPoint() },
            { TObjectId.eHarnessLayoutWire, new EditorHarnessWire(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eHarnessPin, new EditorPin() }, 
            { TObjectId.eHarnessLayoutPinLabel, new EditorLabel(preferences) },
            { TObjectId.eHarnessShield, new EditorHarnessShield() },
            { TObjectId.eHarnessTwist, new EditorHarnessTwist() },
            { TObjectId.eHarnessLayoutBlanket, new EditorSimpleGraphicalObject() },
            { TObjectId.eHarnessCable, new EditorHarnessCable() },
            { TObjectId.eImageParameter, new EditorImageParameter(preferences) },
            { TObjectId.eHarnessCovering, new EditorHarnessCovering() },
            { TObjectId.eFunctionalConnectionLine, new EditorFunctionalConnectionLine(hotSpotArrayFactory, preferences, wirerProvider) },
            { TObjectId.eAnnotationPower, new EditorPowerObject() }, 
            { TObjectId.eSchematicBlock, new EditorSchematicBlock() },
            { TObjectId.eCustomSheetSymbol, new EditorSheetSymbol() },
            { TObjectId.eFastMessage, null },
            { TObjectId.eHyperLayoutGenerator, null },
        };
    }

    private static EditorUnion CreateEditorUnion()
    {
        return new EditorUnion();
    }

    /// <summary>
    /// Returns the factory's global object for the ids listed in the first group and null for all
    /// others. A null makes PlaceObjectAsync skip placement and ReplaceObject do nothing. The list
    /// does not match the editor map: eErrorMarker returns an object but has a null editor, and
    /// eParameter, eDesignator and eClipBoardContainer have editors but get null here.
    /// </summary>
    private IGraphicalObject? GetGlobalObject(TObjectId objectId, TUnitSystem unit)
    {
        switch (objectId)
        {
            case TObjectId.eText:
            case TObjectId.eRectangle:
            case TObjectId.eLine:
            case TObjectId.eBusEntry:
            case TObjectId.eArc:
            case TObjectId.eEllipticalArc:
            case TObjectId.eRoundRectangle:
            case TObjectId.eImage:
            case TObjectId.eSheetLine:
            case TObjectId.eTextFrame:
            case TObjectId.eEllipse:
            case TObjectId.eBlanket:
            case TObjectId.ePolygon:
            case TObjectId.ePolyline:
            case TObjectId.eNetLabelWire:
            case TObjectId.eWire:
            case TObjectId.eBezier:
            case TObjectId.eNetLabel:
            case TObjectId.eHyperlink:
            case TObjectId.eBusLabel:
            case TObjectId.eSchComponent:
            case TObjectId.eParameterSet:
            case TObjectId.eSymbol:
            case TObjectId.eSymbolBlanket:
            case TObjectId.eLineSymBlanket:
            case TObjectId.ePin:
            case TObjectId.ePort:
            case TObjectId.ePowerPort:
            case TObjectId.eSheetEntry:
            case TObjectId.eSheetSymbol:
            case TObjectId.eErrorMarker:
            case TObjectId.ePowerObject:
            case TObjectId.eSchCollapsibleRectangle:
            case TObjectId.eHarnessConnector:
            case TObjectId.eHarnessEntry:
            case TObjectId.eSignalHarness:
            case TObjectId.eSchCollapsiblePolygon:
            case TObjectId.eScanner:
            case TObjectId.eHarnessWire:
            case TObjectId.eHarnessSplice:
            case TObjectId.eHarnessLayoutLabel:
            case TObjectId.eHarnessLayoutConnectionPoint:
            case TObjectId.eHarnessLayoutWire:
            case TObjectId.eHarnessPin:
            case TObjectId.eHarnessLayoutPinLabel:
            case TObjectId.eHarnessShield:
            case TObjectId.eHarnessTwist:
            case TObjectId.eHarnessLayoutBlanket:
            case TObjectId.eHarnessCable:
            case TObjectId.eHarnessCovering:
            case TObjectId.eAnnotationPower:
            case TObjectId.eIndicatorBlanket:
            case TObjectId.eFunctionalConnectionLine:
            case TObjectId.eSchematicBlock:
            case TObjectId.eCustomSheetSymbol:
                return (IGraphicalObject)ObjectsFactory.Instance.GetGlobalObject(objectId, unit);
            case TObjectId.eProbe:
                {
                    // The probe's value display is hidden and its text cleared on every call,
                    // before the object is handed to the placement editor.
                    var probe = (IProbe)ObjectsFactory.Instance.GetGlobalObject(objectId, unit);
                    probe.GetState_ValueDisplay().SetState_IsHidden(true);
                    probe.GetState_ValueDisplay().SetState_Text(string.Empty);
                    return probe;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Runs in two passes. The first pass visits only the records that existed on entry
    /// (recordsCount), so a callback registered by another callback does not run in the same call.
    /// On success it calls SuccessProc, or EventActions.ExecuteIfSuccess when SuccessProc is null;
    /// on failure it does the same with FailProc and ExecuteIfFail.
    /// </summary>
    private void ProcessCallbacks(TInteractiveEvent callbackEvent, bool success)
    {
        var recordsCount = callbacks.Count;
        for (var i = 0; i < recordsCount; i++)
        {
            var record = callbacks[i];
            if (record.Event == callbackEvent)
            {
                if (success)
                {
                    if (record.SuccessProc != null)
                    {
                        record.SuccessProc();
                    }
                    else if (record.EventActions != null)
                    {
                        record.EventActions.ExecuteIfSuccess();
                    }
                }
                else
                {
                    if (record.FailProc != null)
                    {
                        record.FailProc();
                    }
                    else if (record.EventActions != null)
                    {
                        record.EventActions.ExecuteIfFail();
                    }
                }
            }
        }

        // Removes matches backwards so earlier indexes stay valid; starting at Min(recordsCount,
        // Count) - 1 keeps records appended during the first pass. Example: [ePlaceObject A,
        // eEditObject B, ePlaceObject C] processed for ePlaceObject runs A and C, then removes
        // index 2 and index 0, leaving [B].
        for (var i = Math.Min(recordsCount, callbacks.Count) - 1; i >= 0; --i)
        {
            if (callbacks[i].Event == callbackEvent)
            {
                callbacks.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// No native address is exposed; this returns IntPtr.Zero every time.
    /// </summary>
    public IntPtr I_ObjectAddress()
    {
        return IntPtr.Zero;
    }

    /// <summary>
    /// Blocks on PlaceObjectAsync through the view's command runner, then copies the placed object
    /// into the ref argument, overwriting what the caller passed in.
    /// </summary>
    public TPlacementResult PlaceObject(TObjectId objectId, StringBuilder parameters, bool parametricPlacement, TPlacementMode mode, ISchDocument? schDocument, ISCH_GraphicalViewInterface view, ref IGraphicalObject? placedObject, IGraphicalObject? globalObject = null, double startTime = 0)
    {
        var task = PlaceObjectAsync(objectId, parameters, parametricPlacement, mode, schDocument, view, globalObject, startTime);
        var result = WaitForTaskCompletionGetResult(task, view);
        placedObject = result.PlacedObject;
        return result.PlacementResult;
    }

    /// <summary>
    /// Returns an empty PlaceObjectResult, meaning nothing placed and no process started, when
    /// there is no document or the command runner is already busy. Unlike the other entry points,
    /// an id without an editor throws EditorObsoleteException instead of returning quietly.
    /// </summary>
    public async Task<PlaceObjectResult> PlaceObjectAsync(TObjectId objectId, StringBuilder parameters, bool parametricPlacement, TPlacementMode mode, ISchDocument? schDocument, ISCH_GraphicalViewInterface view, IGraphicalObject? globalObject = null, double startTime = 0)
    {
        var result = new PlaceObjectResult();

        if (schDocument == null)
        {
            return result;
        }

        if (view.CmdRunner().HasRunningProcess())
        {
            return result;
        }

        if (!objectEditors.Value.TryGetValue(objectId, out var objectEditor) || objectEditor == null)
        {
            throw new EditorObsoleteException(objectId);
        }

        // The editor is modal unless modeless processes are enabled and auto-pan is off. For
        // example, modeless enabled with eAutoPanOff gives false, which then aborts any running
        // process in the command runner.
        objectEditor.ModalMode = !ModelessInteractiveProcesses || Preferences.Get_AutoPanStyle() != TAutoPanStyle.eAutoPanOff;

        if (!objectEditor.ModalMode)
        {
            view.CmdRunner().AbortRunningProcess();
        }

        // Set before the license and editability check, but only the branch below resets it, so
        // when that branch is skipped the id stays set.
        currentObjectId = objectId;

        // Parsed into a dictionary so a PcbType entry can be added; the result is joined back into
        // the caller's StringBuilder at the end, except on the early return for a document not in
        // editor view.
        var parametersState = DataModelUtils.ParseParametersStateString(parameters.ToString());

        if (IsFunctionalityLicenseLevelFull && schDocument.GetState_IsEditable())
        {
            if (!schDocument.IsInEditorView())
            {
                return result;
            }

            // Saved before being switched off so the exact prior state can be restored, either
            // right away or from the deferred ePlaceObject callback.
            var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
            schServer.SetState_ProbesTimerEnabled(false);

            // Handle PCBLayout Placement
            var handlePcbType = false;
            // Applies only to a parametric placement of a parameter set whose ParameterSet value
            // is PCBLayout. The project's default PCB type is read first. If it is neither PCB nor
            // PCADPCB, an attached workspace may prompt and change it through the ref argument.
            // Matching ignores case. PCB maps to CylelorPcb and PCADPCB maps to PcadPcb. Any other
            // value, or a missing project, leaves handlePcbType false, so only the caller's global
            // object, which may be null, is used.
            if (objectId == TObjectId.eParameterSet && parametricPlacement && DataModelUtils.ParameterExistsAndEquals(parametersState, "ParameterSet", "PCBLayout"))
            {
                var project = ((ISch_BasicContainer)schDocument).Sch_GetOwnerProject(null);
                if (project != null)
                {
                    var pcbType = project.DM_GetDefaultPcbType();
                    if (!StringExtensions.EqualsIgnoreCase("PCB", pcbType) && !StringExtensions.EqualsIgnoreCase("PCADPCB", pcbType))
                    {
                        // It's possible to not have a workspace attached.
                        IoCProvider.ResolveOptional<IWorkspace>()?.DM_PromptForDefaultPcbType(ref pcbType);
                    }

                    if (StringExtensions.EqualsIgnoreCase("PCB", pcbType))
                    {
                        handlePcbType = true;
                        parametersState["PcbType"] = "CylelorPcb";
                    }
                    else if (StringExtensions.EqualsIgnoreCase(pcbType, "PCADPCB"))
                    {
                        handlePcbType = true;
                        parametersState["PcbType"] = "PcadPcb";
                    }
                }
            }
            else
            {
                // For every other placement, a global object supplied by the caller is used as is,
                // and one is fetched from the factory only when none was given.
                handlePcbType = globalObject == null;
            }

            if (handlePcbType)
            {
                // For the PCBLayout case this replaces any global object the caller passed in.
                globalObject = GetGlobalObject(objectId, schDocument.GetState_UnitSystem());
            }

            if (globalObject != null)
            {
                view.StartTransparent(objectEditor.ModalMode);
                // A zero start time means none was given, so the object's placement start time is
                // left unchanged.
                if (startTime != 0)
                {
                    ((IGraphicalObjectEx)globalObject).SetState_PlacementStartTime(startTime);
                }

                // The editor receives the parameters string as passed in; the PcbType entry added
                // above reaches the caller only through the rewrite at the end of this method.
                result = await objectEditor.DoPlaceObjectAsync(globalObject, schDocument, view, parameters.ToString(), parametricPlacement, mode);
            }

            // When the editor reports that the placement is still in progress, stopping the
            // transparent view, restoring the timer and clearing currentObjectId wait for the
            // ePlaceObject callback. That callback runs in OnInteractiveProcessFinished's Finish.
            // Otherwise, including when no global object was found, the cleanup runs now.
            if (result.IsPlacementProcessStarted)
            {
                RegisterCallback(TInteractiveEvent.ePlaceObject, () =>
                {
                    view.StopTransparent();
                    schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
                    currentObjectId = TObjectId.eFirstObjectID;
                });
            }
            else
            {
                view.StopTransparent();
                schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
                currentObjectId = TObjectId.eFirstObjectID;
            }
        }

        parameters.Clear();
        parameters.Append(DataModelUtils.JoinParametersIntoString(parametersState));

        return result;
    }
    
    /// <summary>
    /// Synchronous form of EditLocationAsync; it blocks the caller until the move is complete.
    /// </summary>
    public bool EditLocation(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, bool forceModalMode)
    {
        return WaitForTaskCompletionGetResult(EditLocationAsync(graphicalObject, view, forceModalMode), view);
    }

    /// <summary>
    /// Moves an existing object. DragBegin and DragEnd are paired through finally, so the tracker
    /// is closed on the early return and on exceptions too. Unlike PlaceObjectAsync, a null owner
    /// document is not rejected here, and an id missing from the map throws from the indexer.
    /// </summary>
    public async Task<bool> EditLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, bool forceModalMode)
    {
        var success = false;

        FeatureTracker.DragBegin();

        try
        {
            if (IsFunctionalityLicenseLevelFull && graphicalObject.GetState_IsEditable())
            {
                var schDocument = graphicalObject.GetOwnerDocumentExt();
                if (schDocument != null && !schDocument.IsInEditorView())
                {
                    return false;
                }

                currentObjectId = graphicalObject.GetState_ObjectId();

                var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
                schServer.SetState_ProbesTimerEnabled(false);

                var startedModeless = false;
                // Union members go to the shared union editor; that path never sets
                // startedModeless, so its cleanup always runs right away.
                if (graphicalObject.GetState_UnionIndex() == 0)
                {
                    var objectEditor = objectEditors.Value[graphicalObject.GetState_ObjectId()];
                    if (objectEditor != null)
                    {
                        var saveModalMode = objectEditor.ModalMode;
                        // ModalMode is switched to true only for this call and restored
                        // afterwards, so later placements with the same editor keep their own
                        // setting.
                        if (forceModalMode)
                        {
                            objectEditor.ModalMode = true;
                        }

                        if (objectEditor.ShouldPlaceObjectByRollOver(graphicalObject))
                        {
                            // A roll-over move counts as successful only when it ends by left
                            // click; it counts as modeless when the editor's RollOverExitState is
                            // eROExitModeless.
                            success = await objectEditor.EditLocationRollOverAsync(graphicalObject, graphicalObject.GetOwnerDocumentExt(), view, true) == TRollOverExitState.eROExitByLeftClick;
                            startedModeless = objectEditor.RollOverExitState == TRollOverExitState.eROExitModeless;
                        }
                        else
                        {
                            success = await objectEditor.EditLocationAsync(graphicalObject, view);
                            // For an ordinary move, modeless means the editor's PlacementResult is
                            // ePROModeless.
                            startedModeless = objectEditor.PlacementResult == TPlacementResult.ePROModeless;
                        }

                        if (forceModalMode)
                        {
                            objectEditor.ModalMode = saveModalMode;
                        }
                    }
                }
                else
                {
                    success = await unionEditor.Value.EditLocationAsync(graphicalObject, view);
                }

                // A modeless move ends later, so restoring the timer and clearing currentObjectId
                // wait for an eEditObject callback. OnInteractiveProcessFinished runs that
                // callback first. Its reset of currentObjectId then makes that method find the
                // null eFirstObjectID editor and return.
                if (startedModeless)
                {
                    RegisterCallback(TInteractiveEvent.eEditObject, () =>
                    {
                        schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
                        currentObjectId = TObjectId.eFirstObjectID;
                    });
                }
                else
                {
                    schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
                    currentObjectId = TObjectId.eFirstObjectID;
                }
            }
        }
        finally
        {
            FeatureTracker.DragEnd();
        }

        return success;
    }

    /// <summary>
    /// Returns false for an unknown id or a null editor instead of throwing; otherwise the editor
    /// decides.
    /// </summary>
    public bool CanEditTextInPlace(IGraphicalObject graphicalObject)
    {
        var objectId = graphicalObject.GetState_ObjectId();

        var isEditable = objectEditors.Value.TryGetValue(objectId, out var objectEditor) && objectEditor != null && objectEditor.CanEditTextInPlace(graphicalObject);
        return isEditable;
    }

    public bool EditTextInplace(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
    {
        return WaitForTaskCompletionGetResult(EditTextInPlaceAsync(graphicalObject, view), view);
    }

    /// <summary>
    /// Because CanEditTextInPlace is checked first, the editor lookup below is known to be present
    /// and non-null.
    /// </summary>
    public async Task<bool> EditTextInPlaceAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
    {
        if (!CanEditTextInPlace(graphicalObject))
        {
            return false;
        }

        var schDocument = graphicalObject.GetOwnerDocumentExt();
        // Fails when the object has no owner document or that document does not allow editing this
        // object in the current view.
        if (schDocument is not {} || !schDocument.IsEditableInCurrentView(graphicalObject))
        {
            return false;
        }

        var success = false;
        if (IsFunctionalityLicenseLevelFull)
        {
            // Proceeds when the object is editable, or when the document is not in editor view;
            // the timer is restored right after the edit, since in-place text editing registers no
            // callback.
            if (graphicalObject.GetState_IsEditable() || !schDocument.IsInEditorView())
            {
                var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
                schServer.SetState_ProbesTimerEnabled(false);
                var objectEditor = objectEditors.Value[graphicalObject.GetState_ObjectId()];
                if (objectEditor != null)
                {
                    success = await objectEditor.EditTextInPlaceAsync(graphicalObject, view);
                }

                schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
            }
        }

        return success;
    }

    public bool EditProperty(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
    {
        return WaitForTaskCompletionGetResult(EditPropertyAsync(graphicalObject, view, location), view);
    }

    /// <summary>
    /// Rejects objects without full license or editability, and objects whose owner document is not
    /// in editor view; a null owner document passes.
    /// </summary>
    public async Task<bool> EditPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
    {
        var success = false;

        if (!IsFunctionalityLicenseLevelFull || !graphicalObject.GetState_IsEditable())
        {
            return success;
        }

        var schDocument = graphicalObject.GetOwnerDocumentExt();
        if (schDocument != null && !schDocument.IsInEditorView())
        {
            return success;
        }

        // A graphically locked object is refused outright when the preference protects locked
        // objects. Otherwise the user gets a No/Yes prompt, and answering Yes moves the cursor to
        // the requested location before editing.
        if (graphicalObject.GetState_GraphicallyLocked())
        {
            if (IoCProvider.Resolve<IPreferences>().Get_ProtectGraphicallyLockedObjects() || !DXP.Utils.ConfirmNoYes("This primitive is locked. Continue?"))
            {
                return success;
            }

            view.SetState_PhysicalCursorXY(location.X, location.Y);
        }

        var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
        schServer.SetState_ProbesTimerEnabled(false);

        var objectEditor = objectEditors.Value[graphicalObject.GetState_ObjectId()];
        if (objectEditor != null)
        {
            var saveModalMode = objectEditor.ModalMode;
            // Property editing always runs modal; the editor's own setting is saved and restored
            // afterwards.
            objectEditor.ModalMode = true;

            if (objectEditor.ShouldPlaceObjectByRollOver(graphicalObject))
            {
                // The roll-over variant reports success only when it ends by left click.
                success = await objectEditor.EditPropertyRollOverAsync(graphicalObject, graphicalObject.GetOwnerDocumentExt(), view, location, true) == TRollOverExitState.eROExitByLeftClick;
            }
            else
            {
                success = await objectEditor.EditPropertyAsync(graphicalObject, view, location);
            }
            
            objectEditor.ModalMode = saveModalMode;
        }

        schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);

        return success;
    }

    /// <summary>
    /// Synchronous form of EditLocationRollOverAsync that blocks on the command runner.
    /// </summary>
    public TRollOverExitState EditLocationRollOver(IGraphicalObject graphicalObject, ISchDocument schDocument, ISCH_GraphicalViewInterface view, bool useOwnerContainer)
    {
        return WaitForTaskCompletionGetResult(EditLocationRollOverAsync(graphicalObject, schDocument, view, useOwnerContainer), view);
    }

    /// <summary>
    /// Every rejection, and a null editor, yields eROExitByEscape. The schDocument argument goes to
    /// the editor unchanged, while the owner document is used only for the editor-view check.
    /// </summary>
    public async Task<TRollOverExitState> EditLocationRollOverAsync(IGraphicalObject graphicalObject, ISchDocument? schDocument, ISCH_GraphicalViewInterface view, bool useOwnerContainer)
    {
        if (!IsFunctionalityLicenseLevelFull || !graphicalObject.GetState_IsEditable())
        {
            return TRollOverExitState.eROExitByEscape;
        }

        var ownerDocument = graphicalObject.GetOwnerDocumentExt();
        if (ownerDocument != null && !ownerDocument.IsInEditorView())
        {
            return TRollOverExitState.eROExitByEscape;
        }

        var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
        schServer.SetState_ProbesTimerEnabled(false);

        var result = TRollOverExitState.eROExitByEscape;
        if (graphicalObject.GetState_UnionIndex() == 0)
        {
            var objectEditor = objectEditors.Value[graphicalObject.GetState_ObjectId()];
            if (objectEditor != null)
            {
                result = await objectEditor.EditLocationRollOverAsync(graphicalObject, schDocument, view, useOwnerContainer);
            }
        }
        else
        {
            result = await unionEditor.Value.EditLocationRollOverAsync(graphicalObject, schDocument, view, useOwnerContainer);
        }

        schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);

        return result;
    }

    /// <summary>
    /// False for an unknown id or a null editor; otherwise it reports that editor's current
    /// ModalMode.
    /// </summary>
    public bool GetModalMode(TObjectId objectId)
    {
        return objectEditors.Value.TryGetValue(objectId, out var objectEditor) && objectEditor != null && objectEditor.ModalMode;
    }

    /// <summary>
    /// Searches only top-level schematic components and compares unique ids ignoring case; it
    /// returns the first match or null.
    /// </summary>
    private IGraphicalObject? FindObjectById(ISchDocument schDocument, string objectId)
    {
        return schDocument.GetObjects<IGraphicalObject>(TLookupDepth.eTopLevel, TObjectId.eSchComponent).FirstOrDefault((IGraphicalObject g) => objectId.EqualsIgnoreCase(g.GetState_UniqueId()));
    }

    /// <summary>
    /// Runs synchronously with no callbacks. The finally block restores the probes timer even when
    /// the editor indexer throws for an unknown id. Here the PCB test is reversed: a PCBLayout
    /// parameter set gets no global object, so nothing is replaced. The replacement happens only
    /// when the editor, the global object and the target component are all found; otherwise
    /// placedObject is left as it was.
    /// </summary>
    public void ReplaceObject(TObjectId objectId, StringBuilder parameters, StringBuilder replaceObjectId, ISchDocument? schDocument, ISCH_GraphicalViewInterface view, ref IGraphicalObject? placedObject)
    {
        if (schDocument == null || !IsFunctionalityLicenseLevelFull || !schDocument.GetState_IsEditable() || !schDocument.IsInEditorView())
        {
            return;
        }

        var probesTimerEnabled = schServer.GetState_ProbesTimerEnabled();
        schServer.SetState_ProbesTimerEnabled(false);

        try
        {
            var objectEditor = objectEditors.Value[objectId];

            var handlePcbType = false;
            var parametersState = DataModelUtils.ParseParametersStateString(parameters.ToString());
            if (objectId != TObjectId.eParameterSet || !DataModelUtils.ParameterExistsAndEquals(parametersState, "ParameterSet", "PCBLayout"))
            {
                handlePcbType = true;
            }

            IGraphicalObject? globalObject = null;
            if (handlePcbType)
            {
                globalObject = GetGlobalObject(objectId, schDocument.GetState_UnitSystem());
            }

            var objectToReplace = FindObjectById(schDocument, replaceObjectId.ToString());

            if (objectEditor != null && globalObject != null && objectToReplace != null)
            {
                objectEditor.ReplaceObject(globalObject, objectToReplace, schDocument, view, parameters.ToString(), ref placedObject);
            }
        }
        finally
        {
            schServer.SetState_ProbesTimerEnabled(probesTimerEnabled);
        }
    }

    /// <summary>
    /// Walks every TObjectId value so that each editor in the map, plus the union editor, gets
    /// EditingAborted; ids that are missing or null are skipped. OnInteractiveProcessFinished reads
    /// this flag and takes its Finish path.
    /// </summary>
    public void AbortAllInteractiveProcesses()
    {
        var eventActions = Enum.GetValues(typeof(TObjectId)).Cast<TObjectId>();

        foreach (var eventAction in eventActions)
        {
            if (objectEditors.Value.TryGetValue(eventAction, out var editor) && editor != null)
            {
                editor.EditingAborted = true;
            }
        }

        unionEditor.Value.EditingAborted = true;
    }

    /// <summary>
    /// The same action is stored as both success and fail handler, so it runs whichever way the
    /// process ends.
    /// </summary>
    public void RegisterCallback(TInteractiveEvent callbackEvent, Action callback)
    {
        RegisterCallback(callbackEvent, callback, callback);
    }

    public void RegisterCallback(TInteractiveEvent callbackEvent, Action successCallback, Action failCallback)
    {
        var record = new InteractiveEventRecord
        {
            Event = callbackEvent,
            SuccessProc = successCallback,
            FailProc = failCallback,
            EventActions = null
        };

        callbacks.Add(record);
    }

    /// <summary>
    /// Both handlers are left null so ProcessCallbacks falls through to ExecuteIfSuccess or
    /// ExecuteIfFail on the actions object.
    /// </summary>
    public void RegisterCallback(TInteractiveEvent callbackEvent, IInteractiveEventActions callbackEventActions)
    {
        var record = new InteractiveEventRecord
        {
            Event = callbackEvent,
            SuccessProc = null!,
            FailProc = null!,
            EventActions = callbackEventActions,
        };

        callbacks.Add(record);
    }

    /// <summary>
    /// Returns null after currentObjectId has been reset to eFirstObjectID, and throws for an id
    /// that is not in the map.
    /// </summary>
    public IEditor_GraphicalObject CurrentObjectEditor()
    {
        return objectEditors.Value[currentObjectId];
    }

    /// <summary>
    /// Runs and clears only the ePlaceObjectEnding callbacks, passing through the outcome.
    /// </summary>
    public void OnInteractiveProcessFinishing(bool success)
    {
        ProcessCallbacks(TInteractiveEvent.ePlaceObjectEnding, success);
    }

    /// <summary>
    /// Runs the eEditObject callbacks first, and only then resolves the editor from
    /// currentObjectId. Finish reports ePlaceObjectFinishing as a failure, runs ePlaceObject as a
    /// success, which holds the deferred placement cleanup, and exits the continuous command. An
    /// aborted editor always goes to Finish. ePROFinished only reports a successful
    /// ePlaceObjectFinishing, leaving the ePlaceObject callbacks registered. eProModal reports
    /// failure, then reads PlacementResult again after those callbacks, so Finish runs only if it
    /// is now ePROCancelled. Other results do nothing more.
    /// </summary>
    public void OnInteractiveProcessFinished(bool success)
    {
        void Finish()
        {
            ProcessCallbacks(TInteractiveEvent.ePlaceObjectFinishing, false);
            ProcessCallbacks(TInteractiveEvent.ePlaceObject, true);

            SchematicUtils.ExitContinuousCommand();
        }

        ProcessCallbacks(TInteractiveEvent.eEditObject, success);

        var objectEditor = objectEditors.Value[currentObjectId];
        if (objectEditor == null)
        {
            return;
        }

        if (objectEditor.EditingAborted)
        {
            Finish();
            return;
        }

        switch (objectEditor.PlacementResult)
        {
            case TPlacementResult.ePROFinished:
                ProcessCallbacks(TInteractiveEvent.ePlaceObjectFinishing, success: true);
                break;

            case TPlacementResult.eProModal:
                ProcessCallbacks(TInteractiveEvent.ePlaceObjectFinishing, success: false);
                if (objectEditor.PlacementResult == TPlacementResult.ePROCancelled)
                {
                    Finish();
                    return;
                }
                break;

            case TPlacementResult.ePROCancelled:
                Finish();
                break;
        }
    }

    /// <summary>
    /// Present only to satisfy the interface; any call throws NotSupportedException.
    /// </summary>
    public void DoNotUse_RegisterCallback_11()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Same as above: calling it throws NotSupportedException.
    /// </summary>
    public void DoNotUse_RegisterCallback_12()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Every synchronous wrapper funnels through here, so the view's command runner decides how the
    /// task is awaited before the result is returned.
    /// </summary>
    private T WaitForTaskCompletionGetResult<T>(Task<T> task, ISCH_GraphicalViewInterface view)
    {
        return view.CmdRunner().WaitForTaskCompletionGetResult(task);
    }
}
