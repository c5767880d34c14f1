/*
 * Implements a schematic library document that owns a list of components and shows one current
 * component at a time in its own editing area. Switching component, part or display mode goes
 * through a paired transfer: TransferComponentsPrimitivesBackFromEditor moves the edited
 * primitives back into the current component, and TransferComponentsPrimitivesToEditor moves the
 * chosen part's primitives out again. The field inEditorTransferCount lets these pairs nest, so
 * only the outermost pair moves objects, and both halves empty the server document's undo/redo
 * stacks. The component list itself lives in the SchDataLibrary data object; this class maps
 * entries back to their wrapping components through GetOwnerByDataObject.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.TextMarkChanged;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.SelectionFilter;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using BasProxy;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchLib
    : SchDocument, SCHInterfaces.ISchLib, SCHInterfaces.ISchDocument, Rt_Schematic.ISch_Lib
{
    /// <summary>
    /// Typed view of the underlying data object; the as cast yields null if the data object is not
    /// a SchDataLibrary, and most members then dereference it.
    /// </summary>
    public Melnotro.Sch.DataModel.Objects.SchDataLibrary DataObject => GetDataObject() as Melnotro.Sch.DataModel.Objects.SchDataLibrary;

    /// <summary>
    /// Counter of new components, set to 1 by SetState_Default and carried over by CopyFieldsTo;
    /// this class only stores it and exposes it through getters and setters.
    /// </summary>
    private int newComponentCount;

    private bool isSimpleDesignMode;

    private bool isSingleComponentMode;

    /// <summary>
    /// Proxy copy of the current component's designator placed in the editor when AlwaysShowCD is
    /// on. The real designator stays inside the component, and the proxy's values are copied back
    /// on the return transfer.
    /// </summary>
    private SCHInterfaces.IDesignator editedDesignator;

    /// <summary>
    /// Proxy copy of the current component's comment, used in the same way as editedDesignator.
    /// </summary>
    private SCHInterfaces.ISchParameter editedComment;

    /// <summary>
    /// Nesting depth of back-from-editor calls still waiting for their matching to-editor call.
    /// Objects move only when it passes through zero, so every
    /// TransferComponentsPrimitivesBackFromEditor must be paired with exactly one
    /// TransferComponentsPrimitivesToEditor.
    /// </summary>
    private int inEditorTransferCount;

    /// <summary>
    /// Shared empty list returned by GetChildrenForSave; it is static, so callers must not add to
    /// it.
    /// </summary>
    private static readonly List<SchBasicContainer> EmptyChildrenForSave = new List<SchBasicContainer>();

    /// <summary>
    /// Cached rule checker handed out by Sch_LibraryRuleChecker_Create and cleared by
    /// Sch_LibraryRuleChecker_Destroy.
    /// </summary>
    private Rt_Schematic.ISch_LibraryRuleChecker ruleChecker;

    /// <summary>
    /// The constructor is protected; Create must be used so that Init runs after construction.
    /// </summary>
    protected SchLib(Melnotro.Sch.DataModel.Objects.SchDataLibrary dataObject)
        : base((RT_SchDataModel.ISchDataObject)dataObject)
    {
    }

    /// <summary>
    /// Factory that builds the instance and then runs Init, which creates the designator and
    /// comment proxies and applies the default state.
    /// </summary>
    public static SchLib Create(Melnotro.Sch.DataModel.Objects.SchDataLibrary dataObject)
    {
        SchLib objInst = new SchLib(dataObject);
        objInst.Init();
        return objInst;
    }

    /// <summary>
    /// Used by the base class to build copies; a data object of another type is passed on as null.
    /// </summary>
    protected override SchBasicContainer CreateInstance(object dataObject)
    {
        return Create(dataObject as SchDataLibrary);
    }

    /// <summary>
    /// The proxies are created without data objects and are reused for every component shown in the
    /// editor.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        editedDesignator = SchDesignator.Create(null);
        editedComment = SchComponentComment.Create(null);
        SetState_Default(DefaultUnitSystem, isNewObject: true, CreatedByDataObject);
    }

    /// <summary>
    /// Tears down in dependency order. Editor contents are first returned to the current component
    /// so they are destroyed along with it, then the current selection is cleared, the proxies are
    /// destroyed, and finally every component is destroyed. The robot manager is notified first,
    /// when one is registered.
    /// </summary>
    public override void DestroyObject()
    {
        Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>()?.SendMessage(this, IntPtr.Zero, 15, this);
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetCurrentComponent();
        if (state_CurrentSchComponent != null)
        {
            // Calls the internal transfer directly, ignoring inEditorTransferCount, so the
            // primitives go home even while a transfer pair is open.
            TransferComponentsPrimitivesBackFromEditorInternal(state_CurrentSchComponent);
            state_CurrentSchComponent.UpdatePrimitivesAccessibility();
        }
        SetCurrentComponent(null);
        editedComment.DestroyObject();
        editedDesignator.DestroyObject();
        ClearComponentList();
        base.DestroyObject();
    }

    /// <summary>
    /// Destroys each component that wraps an entry of the data library's list; entries without a
    /// component wrapper are skipped.
    /// </summary>
    private void ClearComponentList()
    {
        ISchDataObjectList componentList = DataObject.GetComponentList();
        try
        {
            int count = componentList.Count();
            for (int index = 0; index < count; index++)
            {
                SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent = GetOwnerByDataObject(componentList.Get(index)) as SCHInterfaces.ISchComponent;
                if (sCHInterfaces_ISchComponent != null)
                {
                    sCHInterfaces_ISchComponent.DestroyObject();
                }
            }
        }
        finally
        {
            // Runs in finally so the list is emptied even if destroying one component throws.
            componentList.Clear();
        }
    }

    /// <summary>
    /// Resets newComponentCount to 1. Only when the state is not being built from a data object
    /// does it apply the library-specific default custom sheet size for the current unit system, so
    /// loaded sizes are not overwritten.
    /// </summary>
    public override void SetState_Default(Rt_Schematic.TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        base.SetState_Default(unit, isNewObject, byDataObject);
        newComponentCount = 1;
        if (!byDataObject)
        {
            Rt_Schematic.TUnitSystem state_UnitSystem = GetState_UnitSystem();
            SetState_CustomX(RtUtilEx.GetDefaultCustomSizeX_Library(state_UnitSystem));
            SetState_CustomY(RtUtilEx.GetDefaultCustomSizeY_Library(state_UnitSystem));
        }
    }

    public override Rt_Schematic.TObjectId GetState_ObjectId()
    {
        return Rt_Schematic.TObjectId.eSchLib;
    }

    /// <summary>
    /// Applies named parameters to sheet, grid and library settings. The non-short-circuit | makes
    /// every ParameterUtils.Process call run even after one returns true, and the result is true if
    /// any of them did.
    /// </summary>
    protected override bool SetFromParameters(System.Collections.Generic.Dictionary<string, string> parameters)
    {
        return base.SetFromParameters(parameters) | ParameterUtils.Process(parameters, "DocumentBorderStyle", delegate (int v)
        {
            SetState_DocumentBorderStyle((TSheetDocumentBorderStyle)v);
        }) | ParameterUtils.Process(parameters, "SheetStyle", delegate (int v)
        {
            SetState_SheetStyle((TSheetStyle)v);
        }) | ParameterUtils.Process(parameters, "UseCustomSheet", SetState_UseCustomSheet, GetState_UseCustomSheet) | ParameterUtils.Process(parameters, "CustomX", SetState_CustomX) | ParameterUtils.Process(parameters, "CustomY", SetState_CustomY) | ParameterUtils.Process(parameters, "WorkspaceOrientation", delegate (int v)
        {
            SetState_WorkspaceOrientation((TSheetOrientation)v);
        }) | ParameterUtils.Process(parameters, "BorderOn", SetState_BorderOn, GetState_BorderOn) | ParameterUtils.Process(parameters, "AreaColor", SetState_Color) | ParameterUtils.Process(parameters, "SnapGridOn", SetState_SnapGridOn, GetState_SnapGridOn) | ParameterUtils.Process(parameters, "SnapGridSize", SetState_SnapGridSize) | ParameterUtils.Process(parameters, "VisibleGridOn", SetState_VisibleGridOn, GetState_VisibleGridOn) | ParameterUtils.Process(parameters, "VisibleGridSize", SetState_VisibleGridSize) | ParameterUtils.Process(parameters, "ShowHiddenPins", DataObject.SetShowHiddenPins, DataObject.GetShowHiddenPins) | ParameterUtils.Process(parameters, "Description", DataObject.SetDescription);
    }

    /// <summary>
    /// Only newComponentCount is copied here; the proxies, mode flags, transfer counter and rule
    /// checker stay specific to each instance.
    /// </summary>
    protected override void CopyFieldsTo(SchBasicContainer container)
    {
        base.CopyFieldsTo(container);
        SchLib schLib = container as SchLib;
        if (schLib != null)
        {
            schLib.newComponentCount = newComponentCount;
        }
    }

    /// <summary>
    /// The hot-spot grid is forced off for libraries whatever value is passed.
    /// </summary>
    public override void SetState_HotSpotGridOn(bool value)
    {
        base.SetState_HotSpotGridOn(value: false);
    }

    public override bool GetState_HotspotGridOn()
    {
        return false;
    }

    public void SetState_ShowHiddenPins(bool value)
    {
        DataObject.SetShowHiddenPins(value);
    }

    public void SetState_Description(string value)
    {
        DataObject.SetDescription(value ?? string.Empty);
    }

    /// <summary>
    /// Values that do not also implement SCHInterfaces.ISchComponent are ignored rather than
    /// clearing the current component.
    /// </summary>
    public void SetState_Current_SchComponent(Rt_Schematic.ISch_Component value)
    {
        if (!(value is SCHInterfaces.ISchComponent state_CurrentSchComponent))
        {
            return;
        }
        SetState_CurrentSchComponent(state_CurrentSchComponent);
    }

    public void SetState_NewComponentCount(int value)
    {
        newComponentCount = value;
    }

    /// <summary>
    /// Switching happens in this order: the old component takes back its primitives, the new one
    /// inherits the old one's display mode, it becomes current, and its current part moves into the
    /// editor. BrPainting then recalculates and the view zooms. Passing null puts the editor
    /// contents back and leaves no component current.
    /// </summary>
    public void SetState_CurrentSchComponent(SCHInterfaces.ISchComponent value)
    {
        SchComponent newComponent = value as SchComponent;
        SchComponent currentComponent = GetCurrentComponent();
        if (currentComponent == newComponent)
        {
            return;
        }
        // This must run before SetCurrentComponent, because it returns primitives to whichever
        // component is current at the moment of the call.
        TransferComponentsPrimitivesBackFromEditor();
        if (value != null && currentComponent != null)
        {
            value.SetState_DisplayMode(currentComponent.GetState_DisplayMode());
        }
        SetCurrentComponent(newComponent);
        TransferComponentsPrimitivesToEditor();
        new BrPainting(this).Calculate();
        LibraryViewNotifier().Notify_ZoomComponent();
    }

    /// <summary>
    /// The old-list count is read before the base call, so it is the index at which this library's
    /// own entry starts. Each component records it as its owner index and then adds itself and its
    /// children, which ties them to this library in the saved stream.
    /// </summary>
    public override void AddAllToListForSave(ISafeInterfaceList oldObjectsList, ISafeInterfaceList newObjectsList)
    {
        int indexOfThisObject = oldObjectsList.GetCount_ISafeInterfaceList();
        base.AddAllToListForSave(oldObjectsList, newObjectsList);
        ISchDataObjectList componentList = DataObject.GetComponentList();
        int count = componentList.Count();
        for (int index = 0; index < count; index++)
        {
            if (GetOwnerByDataObject(componentList.Get(index)) is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
            {
                sCHInterfaces_ISchComponent.SetState_OwnerIndexForSave(indexOfThisObject);
                sCHInterfaces_ISchComponent.AddAllToListForSave(oldObjectsList, newObjectsList);
            }
        }
    }

    /// <summary>
    /// Returning no children keeps the primitives now shown in the editor out of the saved
    /// document; they are saved through their components in AddAllToListForSave instead.
    /// </summary>
    protected override System.Collections.Generic.List<SchBasicContainer> GetChildrenForSave()
    {
        return SchLib.EmptyChildrenForSave;
    }

    /// <summary>
    /// A graphical object registered while a component is current is stamped with that component's
    /// current part ID and display mode, so it belongs to the part being edited and returns to it
    /// on the next back transfer.
    /// </summary>
    public override void I_RegisterInDocument(SCHInterfaces.IBasicContainer container)
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        if (state_CurrentSchComponent != null && container is SCHInterfaces.IGraphicalObject sCHInterfaces_IGraphicalObject)
        {
            sCHInterfaces_IGraphicalObject.SetState_OwnerPartId(state_CurrentSchComponent.GetState_CurrentPartID());
            sCHInterfaces_IGraphicalObject.SetState_OwnerPartDisplayMode(state_CurrentSchComponent.GetState_DisplayMode());
        }
        base.I_RegisterInDocument(container);
    }

    /// <summary>
    /// Stores the selection in the data library as the component's data object, or as null when
    /// there is no component or it has no data object.
    /// </summary>
    private void SetCurrentComponent(SchComponent schComponent)
    {
        ISchDataComponent schDataComponent = schComponent?.DataObject;
        if (schDataComponent != null)
        {
            DataObject.SetCurrentComponent(schDataComponent);
        }
        else
        {
            DataObject.SetCurrentComponent(null);
        }
    }

    public bool GetState_AlwaysShowCD()
    {
        return DataObject.GetAlwaysShowCD();
    }

    public void SetState_AlwaysShowCD(bool value)
    {
        DataObject.SetAlwaysShowCD(value);
    }

    public bool GetState_IsSimpleDesignMode()
    {
        return isSimpleDesignMode;
    }

    public void SetState_IsSimpleDesignMode(bool value)
    {
        isSimpleDesignMode = value;
    }

    public override bool GetState_IsLibrary()
    {
        return true;
    }

    public void SetState_FolderGUID(string value)
    {
        DataObject.SetFolderGUID(value ?? string.Empty);
    }

    public bool GetState_ShowHiddenPins()
    {
        return DataObject.GetShowHiddenPins();
    }

    public string GetState_Description()
    {
        return DataObject.GetDescription();
    }

    /// <summary>
    /// Resolves the data library's current data component back to its SchComponent wrapper; the
    /// result is null if none is set or the wrapper is of another type.
    /// </summary>
    private SchComponent GetCurrentComponent()
    {
        return GetOwnerByDataObject(DataObject.GetCurrentComponent()) as SchComponent;
    }

    public Rt_Schematic.ISch_Component GetState_Current_SchComponent()
    {
        return GetCurrentComponent();
    }

    /// <summary>
    /// The part is added between a back and a to transfer so the editor is rebuilt against the
    /// component's new part layout. This and the following part and display-mode members expect a
    /// current component; with none, the call throws NullReferenceException.
    /// </summary>
    public void SetState_CurrentSchComponentAddPart()
    {
        TransferComponentsPrimitivesBackFromEditor();
        GetState_CurrentSchComponent().AddPart();
        TransferComponentsPrimitivesToEditor();
    }

    public void SetState_CurrentSchComponentAddDisplayMode()
    {
        TransferComponentsPrimitivesBackFromEditor();
        GetState_CurrentSchComponent().AddDisplayMode();
        TransferComponentsPrimitivesToEditor();
    }

    /// <summary>
    /// Deletes the part whose ID is current, with the editor contents already returned to the
    /// component so the deleted part's primitives are not left in the editor.
    /// </summary>
    public void SetState_CurrentSchComponentRemovePart()
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        TransferComponentsPrimitivesBackFromEditor();
        state_CurrentSchComponent.DeletePart(state_CurrentSchComponent.GetState_CurrentPartID());
        TransferComponentsPrimitivesToEditor();
    }

    public void SetState_CurrentSchComponentRemoveDisplayMode()
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        // The view is told before the transfer, while the display mode being removed is still the
        // current one.
        LibraryViewNotifier().Notify_RemoveCurrentDisplayMode(state_CurrentSchComponent);
        TransferComponentsPrimitivesBackFromEditor();
        state_CurrentSchComponent.DeleteDisplayMode(state_CurrentSchComponent.GetState_DisplayMode());
        TransferComponentsPrimitivesToEditor();
    }

    /// <summary>
    /// Does nothing when the requested part is already current. Otherwise it swaps editor contents
    /// to the new part, recalculates through BrPainting and asks the view to redraw the component.
    /// </summary>
    public void SetState_CurrentSchComponentPartId(int partId)
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        if (state_CurrentSchComponent.GetState_CurrentPartID() != partId)
        {
            TransferComponentsPrimitivesBackFromEditor();
            state_CurrentSchComponent.SetState_CurrentPartID(partId);
            TransferComponentsPrimitivesToEditor();
            new BrPainting(this).Calculate();
            GetState_ViewNotifier().Notify_Update_ForGrafObject(state_CurrentSchComponent);
        }
    }

    public int GetState_CurrentSchComponentPartId()
    {
        return GetState_CurrentSchComponent().GetState_CurrentPartID();
    }

    /// <summary>
    /// Does nothing when the display mode is unchanged. Unlike the part switch, no BrPainting
    /// recalculation follows.
    /// </summary>
    public void SetState_CurrentSchComponentDisplayMode(byte displayMode)
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        if (state_CurrentSchComponent.GetState_DisplayMode() != displayMode)
        {
            TransferComponentsPrimitivesBackFromEditor();
            state_CurrentSchComponent.SetState_DisplayMode(displayMode);
            TransferComponentsPrimitivesToEditor();
            GetState_ViewNotifier().Notify_Update_ForGrafObject(state_CurrentSchComponent);
        }
    }

    public byte GetState_CurrentSchComponentDisplayMode()
    {
        return GetState_CurrentSchComponent().GetState_DisplayMode();
    }

    public string GetState_FolderGUID()
    {
        return DataObject.GetFolderGUID();
    }

    /// <summary>
    /// The notifier receives a factory, so the library view notifier is created through the helper
    /// only when the factory is invoked.
    /// </summary>
    protected override ViewNotifier GetViewNotifier()
    {
        return new LibraryViewNotifier(() => SchDataModel.Instance.Helper.Document_CreateLibraryViewNotifier(this) as SCHInterfaces.IViewNotifier);
    }

    /// <summary>
    /// Returns null if the view notifier does not implement the library interface; callers
    /// dereference it directly.
    /// </summary>
    private SCHInterfaces.ILibraryViewNotifier LibraryViewNotifier()
    {
        return GetState_ViewNotifier() as SCHInterfaces.ILibraryViewNotifier;
    }

    /// <summary>
    /// Inputs that are not SCHInterfaces.ISchComponent are ignored silently; otherwise the
    /// component is added and the view is told.
    /// </summary>
    public void AddSchComponent(Rt_Schematic.ISch_Component component)
    {
        if (component is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
        {
            AddComponent(sCHInterfaces_ISchComponent);
            LibraryViewNotifier().Notify_AddComponent(sCHInterfaces_ISchComponent);
        }
    }

    /// <summary>
    /// Same as AddSchComponent without informing the view, for callers that refresh the view
    /// themselves.
    /// </summary>
    public void AddSchComponentWithoutNotification(Rt_Schematic.ISch_Component component)
    {
        if (component is SCHInterfaces.ISchComponent schComponent)
        {
            AddComponent(schComponent);
        }
    }

    public void RemoveSchComponent(Rt_Schematic.ISch_Component component)
    {
        if (component is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
        {
            RemoveComponent(sCHInterfaces_ISchComponent);
            LibraryViewNotifier().Notify_RemoveComponent(sCHInterfaces_ISchComponent);
        }
    }

    public Rt_Schematic.ISch_Iterator SchLibIterator_Create()
    {
        return new SchLibraryIterator(DataObject);
    }

    /// <summary>
    /// Empties the editor into the given component. Parameters named Designator or Comment (any
    /// letter case) are the editor proxies, so their values are copied onto the component's real
    /// designator or comment. Every other object is moved into the component. DeleteAll then clears
    /// whatever remains in the document.
    /// </summary>
    private void TransferComponentsPrimitivesBackFromEditorInternal(SCHInterfaces.ISchComponent schComponent)
    {
        foreach (SchBasicContainer childObject in GetSpatialIterator())
        {
            RemoveContainedObject(childObject);
            if (childObject is SCHInterfaces.ISchParameter sCHInterfaces_ISchParameter)
            {
                string parameterName = sCHInterfaces_ISchParameter.GetState_Name();
                if (string.Equals(parameterName, "Designator", System.StringComparison.OrdinalIgnoreCase))
                {
                    // I_CopyTo_ForgetOriginal copies values only; the proxy object itself stays
                    // with this library for reuse.
                    sCHInterfaces_ISchParameter.I_CopyTo_ForgetOriginal(schComponent.GetState_Designator());
                }
                else if (string.Equals(parameterName, "Comment", System.StringComparison.OrdinalIgnoreCase))
                {
                    sCHInterfaces_ISchParameter.I_CopyTo_ForgetOriginal(schComponent.GetState_Comment());
                }
                else
                {
                    schComponent.AddContainedObject(childObject);
                }
            }
            else
            {
                schComponent.AddContainedObject(childObject);
            }
        }
        DeleteAll();
    }

    /// <summary>
    /// Opens a transfer pair. Only the outermost call (counter 0) moves primitives back and
    /// refreshes their accessibility. Undo/redo stacks are always cleared, since recorded actions
    /// refer to objects that have moved. Example: two nested pairs take the counter 0→1→2; the
    /// inner to-transfer brings it to 1 and does nothing, and only the outer one (1→0) refills the
    /// editor.
    /// </summary>
    public void TransferComponentsPrimitivesBackFromEditor()
    {
        if (inEditorTransferCount == 0)
        {
            SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
            if (state_CurrentSchComponent != null)
            {
                TransferComponentsPrimitivesBackFromEditorInternal(state_CurrentSchComponent);
                state_CurrentSchComponent.UpdatePrimitivesAccessibility();
            }
        }
        SCHInterfaces.ISCH_DocumentInterface sCHInterfaces_ISCH_DocumentInterface = ServerDocument();
        if (sCHInterfaces_ISCH_DocumentInterface != null)
        {
            SchDataModel.Instance.Helper.ServerDocument_ClearUndoRedoStacks(sCHInterfaces_ISCH_DocumentInterface);
        }
        inEditorTransferCount++;
    }

    /// <summary>
    /// Moves the given component's current-part primitives of type T into the editor and makes them
    /// accessible. If the component lacks a designator or comment, the loop skips every object and
    /// the editor stays empty. The real designator and comment never move; when AlwaysShowCD is on
    /// and they are not hidden, copies go into the proxies instead. Editor sizes are recalculated
    /// afterwards.
    /// </summary>
    private void TransferComponentsPrimitivesToEditorInternal<T>(SCHInterfaces.ISchComponent schComponent) where T : SCHInterfaces.IBasicContainer
    {
        SchIterator spatialIterator = GetSpatialIterator();
        // Iterating the component rather than the document, filtered to the current part, keeps
        // other parts' primitives inside the component.
        spatialIterator.SetContainer(schComponent as ISch_BasicContainer);
        spatialIterator.AddFilter_CurrentPartPrimitives();
        SCHInterfaces.IDesignator state_Designator = schComponent.GetState_Designator();
        SCHInterfaces.ISchParameter state_Comment = schComponent.GetState_Comment();
        foreach (T obj in spatialIterator.GetObjects<T>())
        {
            if (state_Designator == null || state_Comment == null)
            {
                continue;
            }
            if (!object.ReferenceEquals(obj, state_Designator) && !object.ReferenceEquals(obj, state_Comment))
            {
                schComponent.RemoveContainedObject(obj);
                AddContainedObject(obj);
                obj.SetState_IsAccessible(true);
            }
            else if (DataObject.GetAlwaysShowCD())
            {
                if (object.ReferenceEquals(obj, state_Designator) && obj is SCHInterfaces.IDesignator designator && !designator.GetState_IsHidden())
                {
                    // The designator proxy is forced to the name Designator, with its name not
                    // shown and a system read-only state, so the back transfer can recognise it by
                    // name.
                    designator.I_CopyTo_ForgetOriginal(editedDesignator);
                    editedDesignator.SetState_Name("Designator");
                    editedDesignator.SetState_ShowName(false);
                    editedDesignator.SetState_ReadOnlyState(TParameter_ReadOnlyState.proREADONLYSTATE_SYSTEM);
                    AddContainedObject(editedDesignator);
                    editedDesignator.SetState_IsAccessible(true);
                }
                else if (object.ReferenceEquals(obj, state_Comment) && obj is SCHInterfaces.ISchParameter schParameter && !schParameter.GetState_IsHidden())
                {
                    schParameter.I_CopyTo_ForgetOriginal(editedComment);
                    AddContainedObject(editedComment);
                    editedComment.SetState_IsAccessible(true);
                }
            }
        }
        SetState_xSizeySize();
    }

    /// <summary>
    /// Closes a transfer pair. Only when the counter returns to zero are the graphical objects left
    /// in the document removed and the current component's part moved in. A call with no matching
    /// back transfer drives the counter negative and moves nothing. Undo/redo stacks are cleared in
    /// either case.
    /// </summary>
    public void TransferComponentsPrimitivesToEditor()
    {
        inEditorTransferCount--;
        if (inEditorTransferCount == 0)
        {
            SCHInterfaces.ISchComponent currentComponent = GetCurrentComponent();
            if (currentComponent != null)
            {
                SchIterator spatialIterator = GetSpatialIterator();
                foreach (SCHInterfaces.IGraphicalObject childObject in spatialIterator.GetObjects<SCHInterfaces.IGraphicalObject>())
                {
                    RemoveContainedObject(childObject);
                }
                DeleteAll();
                TransferComponentsPrimitivesToEditorInternal<SCHInterfaces.IGraphicalObject>(currentComponent);
            }
        }
        SCHInterfaces.ISCH_DocumentInterface sCHInterfaces_ISCH_DocumentInterface = ServerDocument();
        if (sCHInterfaces_ISCH_DocumentInterface != null)
        {
            SchDataModel.Instance.Helper.ServerDocument_ClearUndoRedoStacks(sCHInterfaces_ISCH_DocumentInterface);
        }
    }

    public Rt_Schematic.ISch_LibraryRuleChecker Sch_LibraryRuleChecker_Create()
    {
        // Creates the rule checker on first use through the helper and then returns the same
        // cached instance.
        return ruleChecker ?? (ruleChecker = SchDataModel.Instance.Helper.SchLib_LibraryRuleChecker_Create(this));
    }

    /// <summary>
    /// Releases the given checker's COM object and nulls the caller's reference. The cached field
    /// is cleared only when it holds that same instance, so releasing another checker leaves the
    /// cache intact.
    /// </summary>
    public void Sch_LibraryRuleChecker_Destroy(ref Rt_Schematic.ISch_LibraryRuleChecker ruleChecker)
    {
        if (ruleChecker != null)
        {
            if (object.ReferenceEquals(this.ruleChecker, ruleChecker))
            {
                this.ruleChecker = null;
            }
            ComObjectReleaser.ReleaseComObject(ruleChecker);
            ruleChecker = null;
        }
    }

    /// <summary>
    /// Writes each top-level component into its own .Schlib file in the output folder. The editor
    /// is emptied first so each component holds all its primitives, and it is refilled in finally
    /// even if saving fails. A single temporary library takes the source's folder, life-cycle,
    /// revision-naming and release-vault GUIDs, and holds exactly one replicated component during
    /// each save.
    /// </summary>
    public void SplitIntoComponents(string outputDirectoryPath, bool overwriteExistingFile, bool removeParameter, bool removeModel, bool removeBadCharactersFromName)
    {
        outputDirectoryPath = (outputDirectoryPath ?? string.Empty);
        // A default TObjectSet is empty; parameter and model kinds are added only when requested,
        // and an empty set skips removal below.
        TObjectSet objectsToRemove = default(TObjectSet);
        if (removeParameter)
        {
            objectsToRemove.Set(TObjectId.eParameter);
        }
        if (removeModel)
        {
            objectsToRemove.Set(TObjectId.eiComponentModel);
        }
        TransferComponentsPrimitivesBackFromEditor();
        try
        {
        // Snapshot of existing file names, compared ignoring case, used to pick names that do not
        // clash when overwriting is off.
        HashSet<string> outputFilesSet = new HashSet<string>(Directory.GetFiles(outputDirectoryPath), StringComparer.OrdinalIgnoreCase);
        SchLib schLib = Create(null);
        schLib.SetOwner(ServerDocumentBasic());
        schLib.SetState_FolderGUID(DataObject.GetFolderGUID());
        schLib.SetState_LifeCycleDefinitionGUID(DataObject.GetLifeCycleDefinitionGUID());
        schLib.SetState_RevisionNamingSchemeGUID(DataObject.GetRevisionNamingSchemeGUID());
        schLib.SetState_ReleaseVaultGUID(DataObject.GetReleaseVaultGUID());
        foreach (SchBasicContainer item in new SchLibraryIterator(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eSchComponent))
        {
            // Replication gives a copy, so removing children or renaming below leaves the source
            // component untouched.
            SchComponent schComponent = item.I_Replicate_ForgetOriginal() as SchComponent;
            if (schComponent == null)
            {
                continue;
            }
            string baseFileName = FileUtils.RemoveBadCharactersFromFileName(schComponent.GetState_LibReference());
            string fileName = Path.Combine(outputDirectoryPath, baseFileName + ".Schlib");
            if (!overwriteExistingFile)
            {
                // The chosen name is added to the set, so two components with the same library
                // reference in one run get different files, not one file written twice.
                fileName = RtUtilEx.GetNextUniqueFileName(fileName, outputFilesSet);
                outputFilesSet.Add(fileName);
            }
            if (removeBadCharactersFromName)
            {
                // The component's library reference is replaced by the file-safe name only when
                // asked, which keeps it in step with the file name.
                schComponent.SetState_LibReference(baseFileName);
            }
            if (objectsToRemove != default(TObjectSet))
            {
                RemoveChildObjects(schComponent, objectsToRemove);
            }
            schLib.AddComponent(schComponent);
            SaveLoadUtilsBase.SaveLibraryFile(schLib, fileName);
            // Removing after saving keeps the temporary library at one component for the next
            // iteration.
            schLib.RemoveComponent(schComponent);
        }
        }
        finally
        {
            TransferComponentsPrimitivesToEditor();
        }
    }

    /// <summary>
    /// Removes and destroys the component's first-level children of the given kinds, but always
    /// keeps the component's comment even when parameters are being stripped.
    /// </summary>
    private void RemoveChildObjects(SCHInterfaces.ISchComponent component, TObjectSet objectsToRemove)
    {
        SchIterator schIterator = new SchIterator(component, TLookupDepth.eLookupFirstLevel, objectsToRemove);
        SCHInterfaces.ISchParameter state_Comment = component.GetState_Comment();
        foreach (SchBasicContainer item in schIterator)
        {
            if (!object.ReferenceEquals(item, state_Comment))
            {
                component.RemoveContainedObject(item);
                item.DestroyObject();
            }
        }
    }

    public Rt_Schematic.ISch_Component GetState_SchComponentByLibRef(string libRef)
    {
        // A null library reference is treated as empty; the match is the first one found, ignoring
        // case.
        return GetState_ComponentByLibRef(libRef ?? string.Empty) as Rt_Schematic.ISch_Component;
    }

    /// <summary>
    /// errorMsg is reset first. The result is false without any call when there is no server
    /// document; otherwise it is whatever the server document returns.
    /// </summary>
    public bool LinkDocumentToReleaseVault(string parameters, ref string errorMsg)
    {
        errorMsg = string.Empty;
        return ServerDocument()?.LinkDocumentToReleaseVault(parameters ?? string.Empty, ref errorMsg) ?? false;
    }

    public bool ReleaseDocument(string parameters, ref string errorMsg)
    {
        errorMsg = string.Empty;
        return ServerDocument()?.ReleaseDocument(parameters ?? string.Empty, ref errorMsg) ?? false;
    }

    public void SetState_LifeCycleDefinitionGUID(string value)
    {
        DataObject.SetLifeCycleDefinitionGUID(value ?? string.Empty);
    }

    public string GetState_LifeCycleDefinitionGUID()
    {
        return DataObject.GetLifeCycleDefinitionGUID();
    }

    public void SetState_RevisionNamingSchemeGUID(string value)
    {
        DataObject.SetRevisionNamingSchemeGUID(value ?? string.Empty);
    }

    public string GetState_RevisionNamingSchemeGUID()
    {
        return DataObject.GetRevisionNamingSchemeGUID();
    }

    /// <summary>
    /// Picks the loader from the file kind implied by the file name.
    /// </summary>
    public virtual void LoadFromFile(string vfsAddress)
    {
        vfsAddress = (vfsAddress ?? string.Empty);
        TFileKind fileKindFromFileName = FileFormatUtils.GetFileKindFromFileName(vfsAddress);
        LoadFromFile(vfsAddress, fileKindFromFileName);
    }

    /// <summary>
    /// schLIB loads with the metzSchDoc serializer and DXP format version, and schLIB6 uses the
    /// loader's defaults. Any other kind falls through and loads nothing, without an error.
    /// </summary>
    public void LoadFromFile(string vfsAddress, TFileKind fileKind)
    {
        vfsAddress = (vfsAddress ?? string.Empty);
        switch (fileKind)
        {
            case TFileKind.schLIB:
                SaveLoadUtilsBase.LoadLibraryFile(this, vfsAddress, TSerializerType.metzSchDoc, TFileFormatVersion.sffvDXP);
                break;
            case TFileKind.schLIB6:
                SaveLoadUtilsBase.LoadLibraryFile(this, vfsAddress);
                break;
        }
    }

    public virtual void SaveToFile(string vfsAddress)
    {
        SaveLoadUtilsBase.SaveLibraryFile(this, vfsAddress ?? string.Empty);
    }

    /// <summary>
    /// When an existing, non-empty vault GUID changes to a different value (compared ignoring
    /// case), every component's symbol item and revision GUIDs are cleared, since they point into
    /// the previous vault. Setting it for the first time, or to the same GUID in another letter
    /// case, keeps them.
    /// </summary>
    public override void SetState_ReleaseVaultGUID(string value)
    {
        value = (value ?? string.Empty);
        string state_ReleaseVaultGUID = GetState_ReleaseVaultGUID();
        if (!string.IsNullOrEmpty(state_ReleaseVaultGUID) && !string.Equals(state_ReleaseVaultGUID, value, System.StringComparison.OrdinalIgnoreCase))
        {
            SchDataLibraryIterator schDataLibraryIterator = new SchDataLibraryIterator(DataObject);
            schDataLibraryIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eSchComponent));
            foreach (RT_SchDataModel.ISchDataObject item in schDataLibraryIterator)
            {
                if (item.GetOwner() is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
                {
                    sCHInterfaces_ISchComponent.SetState_SymbolItemGUID(string.Empty);
                    sCHInterfaces_ISchComponent.SetState_SymbolRevisionGUID(string.Empty);
                }
            }
        }
        base.SetState_ReleaseVaultGUID(value);
    }

    public string GetState_CurrentSchComponentLibReference()
    {
        return GetState_CurrentSchComponent().GetState_LibReference();
    }

    /// <summary>
    /// The case-insensitive comparison means a change only in letter case, such as "res" to "RES",
    /// is ignored. A real change is made between transfers, and the view is told to redraw.
    /// </summary>
    public void SetState_CurrentSchComponentLibReference(string value)
    {
        value = (value ?? string.Empty);
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        if (!string.Equals(state_CurrentSchComponent.GetState_LibReference(), value, System.StringComparison.OrdinalIgnoreCase))
        {
            TransferComponentsPrimitivesBackFromEditor();
            state_CurrentSchComponent.SetState_LibReference(value);
            TransferComponentsPrimitivesToEditor();
            GetState_ViewNotifier().Notify_Update_ForGrafObject(state_CurrentSchComponent);
        }
    }

    public void SetState_IsSingleComponentMode(bool value)
    {
        isSingleComponentMode = value;
    }

    public Rt_Schematic.ISch_LibraryValidator CreateLibraryValidator()
    {
        return SchDataModel.Instance.Helper.SchLib_CreateLibraryValidator(this);
    }

    protected override Rt_Schematic.ISch_SelectionFilter CreateSelectionFilter()
    {
        return new SchLibrarySelectionFilter();
    }

    public int GetState_NewComponentCount()
    {
        return newComponentCount;
    }

    public SCHInterfaces.ISchComponent GetState_CurrentSchComponent()
    {
        return GetCurrentComponent();
    }

    /// <summary>
    /// Adds only components whose data object is an ISchDataComponent; others are ignored. No view
    /// notification is sent from here.
    /// </summary>
    public void AddComponent(SCHInterfaces.ISchComponent component)
    {
        if ((component as IDataObjectOwner)?.GetDataObject() is ISchDataComponent value)
        {
            DataObject.AddComponent(value);
        }
    }

    /// <summary>
    /// Does nothing when the component's data object is not in the list. Otherwise the view is told
    /// about the current component, and if the removed one is current it is deselected first, which
    /// returns the editor contents into it. It is then deleted from the list and its ownership
    /// fields are reset.
    /// </summary>
    public void RemoveComponent(SCHInterfaces.ISchComponent component)
    {
        ISchDataObjectList componentList = DataObject.GetComponentList();
        int index = componentList.IndexOf((component as IDataObjectOwner)?.GetDataObject());
        if (index >= 0)
        {
            SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
            if (state_CurrentSchComponent != null)
            {
                LibraryViewNotifier().Notify_RemoveComponent(state_CurrentSchComponent);
                if (state_CurrentSchComponent == component)
                {
                    SetState_CurrentSchComponent(null);
                }
            }
            componentList.Delete(index);
            ResetOwnershipFields(component as SchContainedObject);
        }
    }

    /// <summary>
    /// Adds the component and notifies the robot manager when one is registered;
    /// CancelComponentLibraryRegistration below reverses the add and sends the same message.
    /// </summary>
    public void RegisterComponentWithComponentLibrary(SCHInterfaces.ISchComponent component)
    {
        AddComponent(component);
        Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>()?.SendMessage(this, IntPtr.Zero, 1, component);
    }

    public void CancelComponentLibraryRegistration(SCHInterfaces.ISchComponent component)
    {
        RemoveComponent(component);
        Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>()?.SendMessage(this, IntPtr.Zero, 1, component);
    }

    /// <summary>
    /// Collects every component's library reference (ignoring case) and renames the given component
    /// only if its reference is taken. It first appends "_1" (e.g. "RES" becomes "RES_1"), then,
    /// while that is still taken, increments it by one through RtUtilEx.IncrementStringAsNumber
    /// until the name is free.
    /// </summary>
    public void NameUniquelyInLibrary(SCHInterfaces.ISchComponent component)
    {
        HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        SchDataLibraryIterator schDataLibraryIterator = new SchDataLibraryIterator(DataObject);
        schDataLibraryIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
        schDataLibraryIterator.AddObjectIdFilter(new TObjectSet(TObjectId.eSchComponent));
        foreach (RT_SchDataModel.ISchDataObject item in schDataLibraryIterator)
        {
            if (item.GetOwner() is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
            {
                names.Add(sCHInterfaces_ISchComponent.GetState_LibReference());
            }
        }
        string state_LibReference = component.GetState_LibReference();
        if (names.Contains(state_LibReference))
        {
            state_LibReference += "_1";
            while (names.Contains(state_LibReference))
            {
                RtUtilEx.IncrementStringAsNumber(ref state_LibReference, 1, suffix: false);
            }
            component.SetState_LibReference(state_LibReference);
        }
    }

    /// <summary>
    /// Linear scan returning the first component whose library reference equals libRef ignoring
    /// case, or null if none matches.
    /// </summary>
    public SCHInterfaces.ISchComponent GetState_ComponentByLibRef(string libRef)
    {
        libRef = (libRef ?? string.Empty);
        ISchDataObjectList componentList = DataObject.GetComponentList();
        int count = componentList.Count();
        for (int index = 0; index < count; index++)
        {
            if (GetOwnerByDataObject(componentList.Get(index)) is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent && string.Equals(sCHInterfaces_ISchComponent.GetState_LibReference(), libRef, System.StringComparison.OrdinalIgnoreCase))
            {
                return sCHInterfaces_ISchComponent;
            }
        }
        return null;
    }

    /// <summary>
    /// The target list is cleared first, so it ends up holding only this library's components, in
    /// list order.
    /// </summary>
    public void GetComponentsList(ISafeInterfaceList list)
    {
        list.Clear_ISafeInterfaceList();
        ISchDataObjectList componentList = DataObject.GetComponentList();
        int count = componentList.Count();
        for (int index = 0; index < count; index++)
        {
            if (GetOwnerByDataObject(componentList.Get(index)) is SCHInterfaces.ISchComponent value)
            {
                list.Add_ISafeInterfaceList(value);
            }
        }
    }

    public bool LibIsEmpty()
    {
        return DataObject.GetComponentList().Count() == 0;
    }

    /// <summary>
    /// Rebuilds the editor from the current component, but only when no transfer pair is open.
    /// Unlike the public pair it leaves the counter and undo/redo stacks alone, and it moves every
    /// IBasicContainer of the current part rather than only graphical objects.
    /// </summary>
    public void ReloadObjectsInEditor()
    {
        if (inEditorTransferCount == 0)
        {
            SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
            if (state_CurrentSchComponent != null)
            {
                TransferComponentsPrimitivesBackFromEditorInternal(state_CurrentSchComponent);
                TransferComponentsPrimitivesToEditorInternal<SCHInterfaces.IBasicContainer>(state_CurrentSchComponent);
            }
        }
    }

    public int ComponentCount()
    {
        return DataObject.GetComponentList().Count();
    }

    /// <summary>
    /// Shows the library editor workspace between the import pre- and post-processing steps. Only
    /// when the workspace reports success does a back/to pair refresh the editor, and the result is
    /// true; otherwise PostProcess_Import_FromUser is not called and the result is false.
    /// </summary>
    private bool DoImportFromUser(bool forceLinkToVault)
    {
        PreProcess_Import_FromUser();
        if (SchDataModel.Instance.Helper.SchLib_ShowLibraryEditorWorkSpace(this, forceLinkToVault))
        {
            PostProcess_Import_FromUser();
            TransferComponentsPrimitivesBackFromEditor();
            TransferComponentsPrimitivesToEditor();
            return true;
        }
        return false;
    }

    public bool LinkToVault()
    {
        return DoImportFromUser(forceLinkToVault: false);
    }

    /// <summary>
    /// Gathers the hot-spot locations of every first-level pin of the library data object. The
    /// shared hot-spot array is reset for each pin, and its entries are read with 1-based indices,
    /// from 1 to the count.
    /// </summary>
    public SCHInterfaces.ILocationArray GetState_OpenEndLocations()
    {
        LocationArray locationArray = new LocationArray();
        SCHInterfaces.IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
        IEnumerable<SCHInterfaces.IGraphicalObject> objects = SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.ePin);
        foreach (SCHInterfaces.IGraphicalObject item in objects)
        {
            hotSpotArray.Reset();
            hotSpotArray.AddObjectHotSpots(item);
            int hotSpotCount = hotSpotArray.GetState_Count();
            for (int i = 1; i <= hotSpotCount; i++)
            {
                locationArray.AddLocation(hotSpotArray.GetState_HotSpot(i));
            }
        }
        return locationArray;
    }

    /// <summary>
    /// Reads the library popup menu ID from the schematic preferences; empty when no server
    /// interface or preferences are available. The wrapper is disposed before returning.
    /// </summary>
    public override string GetPopupMenuID()
    {
        Rt_Schematic.ISch_ServerInterface serverInterface = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<Rt_Schematic.ISch_ServerInterface>();
        using (ComWrapperExt<Rt_Schematic.ISch_Preferences> comWrapperExt = new ComWrapperExt<Rt_Schematic.ISch_Preferences>(serverInterface?.GetState_SchPreferences(), serverInterface))
        {
            if (comWrapperExt.Value != null)
            {
                return comWrapperExt.Value.Get_LibMenuID();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Sheet style is updated first so the sizes are current. The rectangle is centred on the
    /// origin: a 1000 by 800 sheet gives Left -500, Bottom -400, Right 500, Top 400. Integer
    /// division drops the odd unit, so a width of 1001 still spans -500 to 500.
    /// </summary>
    public override Basic.TCoordRect GetState_OwnBoundingRectangle()
    {
        Update_SheetStyle();
        int width = GetState_SheetSizeX();
        int height = GetState_SheetSizeY();
        return new Basic.TCoordRect
        {
            Left = -width / 2,
            Bottom = -height / 2,
            Right = width / 2,
            Top = height / 2
        };
    }

    /// <summary>
    /// Each component marks its style entries before the base class marks the document's own.
    /// </summary>
    public override void MarkStyleEntryInStyleTable()
    {
        ISchDataObjectList componentList = DataObject.GetComponentList();
        int count = componentList.Count();
        for (int index = 0; index < count; index++)
        {
            if (GetOwnerByDataObject(componentList.Get(index)) is SCHInterfaces.ISchComponent sCHInterfaces_ISchComponent)
            {
                sCHInterfaces_ISchComponent.MarkStyleEntryInStyleTable();
            }
        }
        base.MarkStyleEntryInStyleTable();
    }

    public bool GetState_IsSingleComponentMode()
    {
        return isSingleComponentMode;
    }

    /// <summary>
    /// Copies an edited parameter onto its counterpart in the current component: the designator
    /// when the parameter is a designator, otherwise the parameter with the same name. Drawing is
    /// disabled during the copy, and the robot manager receives messages before and after. The
    /// finally block restores drawing and closes the view update even if the copy throws. Both
    /// branches end the BeginUpdate begun above, so it is always balanced.
    /// </summary>
    public void SynchronizeLibraryParameters(SCHInterfaces.ISchParameter parameter)
    {
        SCHInterfaces.ISchComponent state_CurrentSchComponent = GetState_CurrentSchComponent();
        if (state_CurrentSchComponent == null)
        {
            return;
        }
        LibraryViewNotifier().Notify_BeginUpdate();
        SCHInterfaces.ISchParameter schParameter = ((parameter is SCHInterfaces.IDesignator) ? state_CurrentSchComponent.GetState_Designator() : state_CurrentSchComponent.GetState_ParameterByName(parameter.GetState_Name()));
        if (schParameter != null)
        {
            SCHInterfaces.IRobotManager robotManager = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();
            robotManager?.SendMessage(schParameter, IntPtr.Zero, 2, IntPtr.Zero);
            schParameter.SetEnableDraw(false);
            schParameter.GraphicallyInvalidate();
            schParameter.PreProcess_Import_FromUser();
            try
            {
                parameter.I_CopyTo_KeepOriginal(schParameter);
            }
            finally
            {
                schParameter.PostProcess_Import_FromUser();
                schParameter.SetEnableDraw(true);
                schParameter.GraphicallyInvalidate();
                robotManager?.SendMessage(schParameter, IntPtr.Zero, 3, IntPtr.Zero);
                LibraryViewNotifier().Notify_EndUpdate();
            }
        }
        else
        {
            LibraryViewNotifier().Notify_EndUpdate();
        }
    }

    /// <summary>
    /// Layer-1 engine import is not supported for libraries; the setter ignores its value and the
    /// getter always reports false.
    /// </summary>
    public override void SetState_Layer1EngineImportActive(bool value)
    {
    }

    public override bool GetState_Layer1EngineImportActive()
    {
        return false;
    }

    /// <summary>
    /// Libraries register no system parameters, so this override does nothing.
    /// </summary>
    public override void RegisterSystemParameters()
    {
    }
}
