/*
 * Wraps a schematic data document as an engine object, so the host can read and change it through
 * one class. Most sheet, grid, unit and vault getters and setters pass straight through to the
 * SchDataDocument behind the base group's data object. Anything that affects display goes through
 * one view notifier, created on first use and kept for the document. The server document given to
 * SetOwner supplies the graphical view and the project; with no owner, those lookups give null or
 * empty. Registration, zoom, highlight and cross-select code walks the sheet's objects through
 * SchIterator, changes their state and then notifies the views.
 */
using System;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.HitTest;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.SelectionFilter;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_Workspace;
using Basic;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// The engine object of a schematic document (sheet, library, harness and system design
    /// documents): the parametrized group at the top of a document's object tree. Its settings
    /// (sheet, grids, units, template) live on the document's data object; the server document
    /// that opened it is its owner.
    /// </summary>
    public abstract class SchDocument : SchParametrizedGroup, ISchDocument, ISch_Document
    {
        /// <summary>
        /// Shared by all documents and only ever incremented, so document ids are never reused
        /// within the process.
        /// </summary>
        private static int lastSchDocID;

        /// <summary>
        /// Set once in the constructor and never changed; it is this document's key in the
        /// factory's documents map.
        /// </summary>
        private readonly int schDocID;
        /// <summary>
        /// Null until SetOwner is called. The ServerDocument, graphical view and editor-view
        /// lookups all read it, and each gives null or false while it is unset.
        /// </summary>
        private IServerDocument owner;
        private string documentName = string.Empty;
        private bool successfullyLoaded;
        /// <summary>
        /// Only stored and returned here; the two virtual accessors let a derived document handle
        /// it differently.
        /// </summary>
        private bool layer1EngineImportActive;
        private ViewNotifier viewNotifier;
        private GraphicallyInvalidateCache invalidateCache;
        private ISch_SelectionFilter selectionFilter;
        /// <summary>
        /// Created on first call to GetState_HarnessWireConnections and then reused for the life of
        /// the document.
        /// </summary>
        private ConnectionsArray harnessWireConnections;
        private ISch_Component currentSchComponent;

        protected SchDocument(ISchDataObject dataObject)
            : base(dataObject as SchDataDocument)
        {
            // Interlocked.Increment makes the id unique even when documents are built on several
            // threads at once. The first document gets 1, the next 2, and so on.
            schDocID = System.Threading.Interlocked.Increment(ref lastSchDocID);
            // TryAdd does not overwrite an existing key, but a freshly incremented id cannot
            // already be present. The document stays reachable from the map by its id.
            ObjectsFactory.Instance.DocumentsMap.TryAdd(schDocID, this);
        }

        /// <summary>
        /// Casts on every access, so it gives null when the data object is not a SchDataDocument.
        /// Every accessor below that delegates through it requires the document to have been built
        /// from a SchDataDocument.
        /// </summary>
        private SchDataDocument Document => GetDataObject() as SchDataDocument;

        public void SetOwner(IServerDocument serverDocument) => owner = serverDocument;

        /// <summary>
        /// Gives null both when there is no owner and when the owner does not implement
        /// ISCH_DocumentInterface.
        /// </summary>
        public ISCH_DocumentInterface ServerDocument() => owner as ISCH_DocumentInterface;

        public IServerDocument ServerDocumentBasic() => owner;

        public bool HasServerDocument() => owner != null;

        /// <summary>
        /// Null when there is no server document or it has no graphical view; IsInEditorView
        /// depends on this.
        /// </summary>
        public ISCH_GraphicalViewInterface GetGraphicalView() => ServerDocument()?.GetFirstGraphicalView();

        /// <summary>
        /// Resolved from the document name on every call, so it gives null while the name is still
        /// empty or matches no project.
        /// </summary>
        public IProject GetProject() => DocumentUtils.GetProjectFromDocumentPath(GetState_DocumentName(), null)?.Value;

        /// <summary>
        /// Empty rather than null when no project is found, so callers can use the result as a
        /// string directly.
        /// </summary>
        public string GetOwnerProjectFullPath() => GetProject()?.DM_ProjectFullPath() ?? string.Empty;

        public int GetState_SchDocID() => schDocID;

        public string GetState_DocumentName() => documentName;

        /// <summary>
        /// A null name is stored as empty, so GetState_DocumentName never returns null.
        /// </summary>
        public void SetState_DocumentName(string value) => documentName = value ?? string.Empty;

        /// <summary>
        /// The name the document was last saved or opened under.
        /// </summary>
        public string GetOriginalDocumentName() => documentName;

        public bool GetState_SuccessfullyLoaded() => successfullyLoaded;

        public void SetState_SuccessfullyLoaded(bool value) => successfullyLoaded = value;

        private bool modifiedInLoad;

        /// <summary>
        /// Whether loading the file changed the document (then it is dirty once loaded).
        /// </summary>
        public void SetState_ModifiedInLoad(bool value) => modifiedInLoad = value;

        /// <summary>The format the document was last read or written in, as its importer or exporter records it.</summary>
        public string GetState_LoadFormat() => Document.GetDataFormat();

        /// <summary>
        /// Puts the sheet's template objects first among its objects, so they are drawn under
        /// everything else.
        /// </summary>
        public void MoveTemplateToBeginning()
        {
            // The object currently at index 0 is the first reference point; on an empty document
            // it is null and the loop does not run.
            var first = Document.Count() > 0 ? Document.GetAt(0) : null;
            // Walks from the last object down to index 1; the object at index 0 is never moved
            // itself.
            for (int i = Document.Count() - 1; i > 0; i--)
            {
                var child = Document.GetAt(i);
                if (child != null && child.GetObjectID() == TObjectId.eTemplate)
                {
                    // Each template found is placed ahead of the previously moved object and then
                    // becomes the new reference point.
                    Document.MoveObjectBeforeReference(child, first);
                    first = child;
                    // Cancels the loop's decrement, so the same index is read again after the
                    // move.
                    i++;
                }
            }
        }

        /// <summary>
        /// A plain document is never a library; library documents override this.
        /// </summary>
        public virtual bool GetState_IsLibrary() => false;

        public virtual void SetState_Layer1EngineImportActive(bool value) => layer1EngineImportActive = value;

        public virtual bool GetState_Layer1EngineImportActive() => layer1EngineImportActive;

        /// <summary>
        /// Does nothing here; a derived document may add its own system parameters.
        /// </summary>
        public virtual void RegisterSystemParameters()
        {
        }

        /// <summary>
        /// Does nothing here; a derived document may react when its modified flag changes.
        /// </summary>
        public virtual void DocumentModifiedChanged(bool changed)
        {
        }

        /// <summary>
        /// Ignores the client and runs the parameterless post-processing.
        /// </summary>
        public virtual void PostProcess_Import_FromUser(IClient client) => PostProcess_Import_FromUser();

        /// <summary>
        /// The popup menu of a sheet, from the schematic preferences; empty without them.
        /// </summary>
        public virtual string GetPopupMenuID()
        {
            var serverInterface = Melnotro.Sch.Base.Utils.IoCProvider.ResolveOptional<ISch_ServerInterface>();
            return serverInterface?.GetState_SchPreferences()?.Get_DocMenuID() ?? string.Empty;
        }

        #region Views and selection

        /// <summary>
        /// Passes the helper call to the ViewNotifier as a delegate instead of calling it here. The
        /// override point lets a derived document supply a different notifier.
        /// </summary>
        protected virtual ViewNotifier GetViewNotifier()
            => new ViewNotifier(() => SchDataModel.Instance.Helper.Document_CreateViewNotifier(this) as IViewNotifier);

        /// <summary>
        /// Builds the notifier on first use and then always returns the same instance. All view
        /// notices from this document therefore go to one notifier.
        /// </summary>
        public IViewNotifier GetState_ViewNotifier() => viewNotifier ??= GetViewNotifier();

        public GraphicallyInvalidateCache GetInvalidateCache() => invalidateCache ??= new GraphicallyInvalidateCache(this);

        /// <summary>
        /// A document of this model keeps none of its objects from being deleted; the objects' own
        /// rules (CanDelete) decide.
        /// </summary>
        public virtual bool CanDeleteObject(IGraphicalObject graphicalObject) => true;

        /// <summary>
        /// A derived document can override this to use its own filter; GetState_SelectionFilter
        /// calls it once and keeps the result.
        /// </summary>
        protected virtual ISch_SelectionFilter CreateSelectionFilter() => new SchDocumentSelectionFilter();

        public ISch_SelectionFilter GetState_SelectionFilter() => selectionFilter ??= CreateSelectionFilter();

        /// <summary>
        /// Returns a new wrapper over this document on each call rather than a cached one.
        /// </summary>
        public ISelectedObjects GetState_SelectedObjects() => new SelectedObjects(this);

        public bool IsInEditorView() => GetGraphicalView() != null;

        /// <summary>
        /// False for null. Otherwise both the document must be editable and the object accessible.
        /// </summary>
        public bool IsEditableInCurrentView(IGraphicalObject graphicalObject)
            => graphicalObject != null && GetState_IsEditable() && graphicalObject.GetState_IsAccessible();

        /// <summary>
        /// Always false for this document.
        /// </summary>
        public bool ShowAlternateSymbols() => false;

        public void SetState_ObjectsDisableState(bool value)
        {
            // Covers only the spatial objects on this sheet, as SchDataConsts.SpatialObjectSet and
            // sheet lookup depth select them.
            foreach (var graphicalObject in SchIterator.GetObjects<IGraphicalObject>(GetDataObject(), TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet))
            {
                graphicalObject.SetState_Disabled(value);
            }
        }

        /// <summary>
        /// Whether the document is drawn masked (dimmed) in its views.
        /// </summary>
        public void SetState_IsMasked(bool value)
        {
            // Zoom_Filter reads this flag, so it decides whether dimmed objects count when
            // zooming.
            isMasked = value;
            // A full update is sent after every call, even when the value is unchanged.
            GetState_ViewNotifier().Notify_FullUpdate();
        }

        private bool isMasked;
        private string activePage = string.Empty;

        public void SetState_HighlightedSpotsArrays(IGraphicalObject graphicalObject)
            => GetState_ViewNotifier().Notify_RedrawGrafObject(graphicalObject);

        /// <summary>The highlighted spots of each object of the list (part 137's port edit), redrawn.</summary>
        public void SetState_HighlightedSpotsArraysList(System.Collections.Generic.List<IGraphicalObject> graphicalObjects)
            => graphicalObjects.ForEach(SetState_HighlightedSpotsArrays);

        /// <summary>
        /// Shows the objects of the list: selects them and zooms onto them as the methods ask,
        /// after clearing the earlier selection when asked to.
        /// </summary>
        public void Navigate_HighlightObjectList(ISafeInterfaceList objectList, THighlightMethodSet highlightMethods, bool clearExisting)
        {
            // Null entries are dropped first, so the select and zoom steps below only see real
            // objects.
            var objects = SafeInterfaceList.GetItems<IGraphicalObject>(objectList).Where(o => o != null).ToList();
            if (clearExisting)
            {
                // Clears selection on every spatial object of the sheet, including those in the
                // list, before the list is selected again.
                foreach (var graphicalObject in SchIterator.GetObjects<IGraphicalObject>(GetDataObject(), TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet))
                {
                    graphicalObject.SetState_Selection(false);
                }
            }
            // Objects are selected only when the select method is asked for; without it the call
            // can still zoom.
            if (highlightMethods.ContainsValue(THighlightMethod.eHighlight_Select))
            {
                objects.ForEach(o => o.SetState_Selection(true));
            }
            // The count check matters because Aggregate without a seed throws on an empty
            // sequence. Either zoom method triggers the same zoom onto the enclosing rectangle.
            if (objects.Count > 0 && (highlightMethods.ContainsValue(THighlightMethod.eHighlight_Zoom) || highlightMethods.ContainsValue(THighlightMethod.eHighlight_ZoomCursor)))
            {
                // Folds the objects' own bounding rectangles pairwise into one rectangle that
                // encloses all of them.
                var area = objects.Select(o => o.GetState_OwnBoundingRectangle()).Aggregate(GeometryUtils.EnclosingRectangle);
                GetState_ViewNotifier().Notify_ZoomOnRectangle(area);
            }
            // Sent in every case, so selection changes show even when no zoom happened.
            GetState_ViewNotifier().Notify_FullUpdate();
        }

        /// <summary>Zooms the views onto the whole sheet.</summary>
        public void Zoom_Document() => GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(this);

        /// <summary>Zooms onto all objects of the sheet; onto the sheet when it holds none.</summary>
        public void Zoom_All() => ZoomOnObjects(o => true);

        /// <summary>Zooms onto the selected objects; onto the sheet when none is selected.</summary>
        public void Zoom_Selected() => ZoomOnObjects(o => o.GetState_Selection());

        /// <summary>Zooms onto the objects the filter leaves undimmed (all of them when the sheet is not masked).</summary>
        public void Zoom_Filter() => ZoomOnObjects(o => !isMasked || !o.GetState_Dimmed());

        /// <summary>
        /// Shared by Zoom_All, Zoom_Selected and Zoom_Filter; each supplies only the predicate.
        /// </summary>
        private void ZoomOnObjects(Func<IGraphicalObject, bool> predicate)
        {
            var objects = SchIterator.GetObjects<IGraphicalObject>(GetDataObject(), TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet).Where(predicate).ToList();
            // An empty match falls back to the whole sheet, which also keeps Aggregate from
            // running on an empty list.
            if (objects.Count == 0)
            {
                Zoom_Document();
                return;
            }
            GetState_ViewNotifier().Notify_ZoomOnRectangle(objects.Select(o => o.GetState_OwnBoundingRectangle()).Aggregate(GeometryUtils.EnclosingRectangle));
        }

        /// <summary>Unregisters every object of the kind from the document (and so from its views).</summary>
        public void UnregisterAndFreeAllObjectsOfKind(TObjectId objectId)
        {
            // ToList takes a snapshot first, because unregistering removes objects from the
            // collection being walked.
            foreach (var container in SchIterator.GetObjects<IBasicContainer>(GetDataObject(), TLookupDepth.eLookupSheet, objectId).ToList())
            {
                I_UnRegisterFromDocument(container);
            }
        }

        /// <summary>The views' virtual world is the sheet's own rectangle.</summary>
        public void SetVirtualWorldToWorkspaceSize() => GetState_ViewNotifier().Notify_SetStateVirtualWorld(GetState_OwnBoundingRectangle());

        /// <summary>
        /// Asks the user for the visible, snap or electrical grid (in the document's units); true
        /// when a new size was set.
        /// </summary>
        public bool Import_FromUser_VisibleGrid() => ImportGridFromUser("Visible grid", GetState_VisibleGridSize(), SetState_VisibleGridSize);

        public bool Import_FromUser_SnapGrid() => ImportGridFromUser("Snap grid", GetState_SnapGridSize(), SetState_SnapGridSize);

        public bool Import_FromUser_ElectricalGrid() => ImportGridFromUser("Electrical grid", GetState_HotspotGridSize(), SetState_HotSpotGridSize);

        /// <summary>
        /// Shared by the three grid prompts. The caption is shown as both title and prompt, and the
        /// current size is offered in the document's unit system.
        /// </summary>
        private bool ImportGridFromUser(string caption, int current, Action<int> setSize)
        {
            var unitSystem = GetState_UnitSystem();
            var sizeText = Microsoft.VisualBasic.Interaction.InputBox(caption, caption, Melnotro.Sch.Base.Utils.UnitConverter.CoordUnitToString(current, unitSystem));
            // Nothing is set, and false is returned, when the text does not convert, gives zero or
            // less, or equals the current size. For example, with a current size of 100, entering
            // the same value returns false.
            if (!Melnotro.Sch.Base.Utils.UnitConverter.StringToCoordUnit(sizeText, unitSystem, out int size) || size <= 0 || size == current)
            {
                return false;
            }
            // Only reached for a new positive size, which is then passed to the matching grid
            // setter.
            setSize(size);
            return true;
        }

        /// <summary>
        /// The page the document's preferences open on.
        /// </summary>
        public void SetState_ActivePage(string pageName) => activePage = pageName ?? string.Empty;

        /// <summary>
        /// Virtual so a derived document can redraw differently;
        /// UpdateDisplayForChangedPhysicalSheet calls it too.
        /// </summary>
        public virtual void UpdateDisplayForLogicalSheet() => GetState_ViewNotifier().Notify_FullUpdate();

        public void UpdateDisplayForCurrentSheet() => GetState_ViewNotifier().Notify_FullUpdate();

        public void UpdateDisplayForChangedPhysicalSheet(string physicalName)
        {
            // The room name is stored before the redraw, so the redraw already sees the new name.
            // A null name is stored as empty.
            currentRoomName = physicalName ?? string.Empty;
            UpdateDisplayForLogicalSheet();
        }

        /// <summary>
        /// The physical sheet (room) the document was last shown for; empty before any (138's
        /// parameter evaluation reads it).
        /// </summary>
        public string GetCurrentRoomName() => currentRoomName;

        /// <summary>
        /// Only UpdateDisplayForChangedPhysicalSheet writes this field.
        /// </summary>
        private string currentRoomName = string.Empty;

        public void UpdateEnvironmentVariables() => GetState_ViewNotifier().Notify_FullUpdate();

        /// <summary>
        /// Always 0 here; derived documents may give a colour per container.
        /// </summary>
        public virtual uint Get_UnderlineColorForDrawing(IBasicContainer container) => 0;

        public IGraphicalObject PlaceSingleProbe(string measurementType) => null;

        public IGraphicalObject PlaceSingleSource(string sourceKind) => null;

        /// <summary>
        /// All the work is done by the data model's helper.
        /// </summary>
        public void OptimizeUseOfPolylines() => SchDataModel.Instance.Helper.Document_OptimizeUseOfPolylines(this);

        #endregion

        #region Hit tests

        /// <summary>
        /// Only the accessible-only mode gives the accessible-objects test; every other mode tests
        /// all objects.
        /// </summary>
        private static AbstractHitTest NewHitTest(THitTestMode mode)
            => mode == THitTestMode.eHitTest_OnlyAccessible ? new AccessibleObjectsHitTest() : new AllObjectsHitTest();

        public ISch_HitTest CreateHitTest(THitTestMode mode, TLocation location)
        {
            // The mode picks the kind of test, and the base context binds it to this document at
            // the location.
            var hitTest = NewHitTest(mode);
            hitTest.SetBaseContext(this, location);
            return hitTest;
        }

        public ISch_HitTest CreateFilteredHitTest(THitTestMode mode, TLocation location, ref TObjectSet objectSet,
            ref TObjectSet excludeObjectSet, bool visibleOnly, bool selectableOnly = false)
        {
            var hitTest = NewHitTest(mode);
            // Both object sets are passed by reference into the filtered context.
            hitTest.SetFilteredContext(this, location, ref objectSet, ref excludeObjectSet);
            return hitTest;
        }

        public ISch_HitTest CreateUseHandle(ISch_GraphicalObject graphicalObject, IServerDocumentView view, TLocation location)
        {
            // A handle test always uses the accessible-objects test whatever the mode. Either cast
            // gives null when the argument is not of the engine's type.
            var hitTest = new AccessibleObjectsHitTest();
            hitTest.SetUseHandleContext(graphicalObject as IGraphicalObject, view as ISCH_GraphicalViewInterface, location);
            return hitTest;
        }

        #endregion

        #region Objects of the document

        /// <summary>
        /// Ids come from the data document, so uniqueness is judged across that document's objects.
        /// </summary>
        public string GenerateUniqueID() => Document.GenerateUniqueId();

        public bool IsIDUnique(string uniqueId, IBasicContainer obj)
            => Document.IsIdUnique(uniqueId, (obj as SchBasicContainer)?.GetSchDataObject());

        public void RecreateHandles() => Document.RecreateHandles();

        public bool SupportsObject(string uniqueID, Guid iid, out IBasicContainer obj)
        {
            // Finds the data object by unique id and takes its owner as the engine container. The
            // out value is null when there is no such id or the owner is not an IBasicContainer.
            obj = Document.GetObjectByUniqueId(uniqueID)?.GetOwner() as IBasicContainer;
            // An empty iid, or IBasicContainer's own GUID, accepts any container found. Any other
            // iid must match the GUID of an interface the container's runtime type implements.
            return obj != null && (iid == Guid.Empty || iid == typeof(IBasicContainer).GUID || obj.GetType().GetInterfaces().Any(i => i.GUID == iid));
        }

        public bool SupportsObject(string uniqueID, Guid iid, out ISch_BasicContainer obj)
        {
            // Reuses the lookup above; the result is true only when the container found is also an
            // ISch_BasicContainer.
            bool result = SupportsObject(uniqueID, iid, out IBasicContainer container);
            obj = container as ISch_BasicContainer;
            return result && obj != null;
        }

        public ISafeInterfaceList GetAllObjectsOfKind(TObjectId objectId)
        {
            // Lists every object of the kind on this sheet at the moment of the call.
            return SafeInterfaceList.FromEnumerable(SchIterator.GetObjects<IBasicContainer>(GetDataObject(), TLookupDepth.eLookupSheet, objectId));
        }

        public void UnregisterAllObjectsOfKind(ISafeInterfaceList list, TObjectId objectId)
        {
            // Snapshotted with ToList because each object is removed while the walk goes on.
            foreach (var obj in SchIterator.GetObjects<IBasicContainer>(GetDataObject(), TLookupDepth.eLookupSheet, objectId).ToList())
            {
                // The list may be null. When given, each object is added to it before it is
                // removed from the document.
                list?.Add_ISafeInterfaceList(obj);
                I_UnRegisterFromDocument(obj);
            }
        }

        /// <summary>
        /// Places the object in the document and shows it.
        /// </summary>
        public virtual void I_RegisterInDocument(IBasicContainer container)
        {
            // The object is made part of the document first, and the views are told after that.
            AddContainedObject(container);
            if (container is IGraphicalObject graphicalObject)
            {
                // Only graphical objects reach the views; other containers are just contained.
                GetState_ViewNotifier().Notify_AddGrafObject(graphicalObject);
            }
        }

        public void I_UnRegisterFromDocument(IBasicContainer container)
        {
            if (container is IGraphicalObject graphicalObject)
            {
                // The views are told before removal, while the object is still part of the
                // document, which is the reverse of the order used when registering.
                GetState_ViewNotifier().Notify_DeleteGrafObject(graphicalObject);
            }
            RemoveContainedObject(container);
        }

        /// <summary>
        /// This and the component calls below all go through the same register and unregister pair.
        /// An argument that is not an IBasicContainer is passed as null.
        /// </summary>
        public void RegisterSchObjectInContainer(ISch_BasicContainer obj) => I_RegisterInDocument(obj as IBasicContainer);

        public void UnRegisterSchObjectFromContainer(ISch_BasicContainer obj) => I_UnRegisterFromDocument(obj as IBasicContainer);

        public void AddSchComponent(ISch_Component component) => I_RegisterInDocument(component as IBasicContainer);

        public void RemoveSchComponent(ISch_Component component) => I_UnRegisterFromDocument(component as IBasicContainer);

        public void SetState_Current_SchComponent(ISch_Component component) => currentSchComponent = component;

        /// <summary>
        /// Creates a new iterator over this document's data object on each call.
        /// </summary>
        public ISch_Iterator SchLibIterator_Create() => new SchLibraryIterator(GetDataObject());

        public IConnectionsArray GetState_HarnessWireConnections() => harnessWireConnections ??= new ConnectionsArray(this);

        #endregion

        #region Sheet, grids and units

        public bool GetState_BorderOn() => Document.GetBorderOn();
        public int GetState_CustomMarginWidth() => Document.GetCustomMarginWidth();
        public int GetState_CustomX() => Document.GetCustomX();
        public int GetState_CustomXZones() => Document.GetCustomXZones();
        public int GetState_CustomY() => Document.GetCustomY();
        public int GetState_CustomYZones() => Document.GetCustomYZones();
        /// <summary>
        /// Gives "Custom" while the custom sheet is on; otherwise the standard style's enum name.
        /// </summary>
        public string GetState_CustomSheetStyle() => GetState_UseCustomSheet() ? "Custom" : GetState_SheetStyle().ToString();
        public TSheetDocumentBorderStyle GetState_DocumentBorderStyle() => Document.GetDocumentBorderStyle();
        public TSheetReferenceZoneStyle GetState_ReferenceZoneStyle() => Document.GetReferenceZoneStyle();
        public bool GetState_ReferenceZonesOn() => Document.GetReferenceZonesOn();
        public int GetState_SheetNumberSpaceSize() => Document.GetSheetNumberSpaceSize();
        public TSheetStyle GetState_SheetStyle() => Document.GetSheetStyle();
        public bool GetState_ShowTemplateGraphics() => Document.GetShowTemplateGraphics();
        public int GetState_SystemFont() => Document.GetSystemFont();
        public string GetState_TemplateFileName() => Document.GetTemplateFileName();
        public bool GetState_TitleBlockOn() => Document.GetTitleBlockOn();
        public bool GetState_UseCustomSheet() => Document.GetUseCustomSheet();
        public TSheetOrientation GetState_WorkspaceOrientation() => Document.GetWorkspaceOrientation();
        public int GetState_MinorVersion() => Document.GetMinorVersion();

        /// <summary>
        /// With the custom sheet on, these read the document's custom values; otherwise the size,
        /// zones and margin of the current standard style in the preferences.
        /// </summary>
        public int GetState_SheetSizeX() => GetState_UseCustomSheet() ? GetState_CustomX() : Preferences.Preferences.Instance.Get_SheetStyle_XSize(GetState_SheetStyle());
        public int GetState_SheetSizeY() => GetState_UseCustomSheet() ? GetState_CustomY() : Preferences.Preferences.Instance.Get_SheetStyle_YSize(GetState_SheetStyle());
        public int GetState_SheetZonesX() => GetState_UseCustomSheet() ? GetState_CustomXZones() : Preferences.Preferences.Instance.Get_SheetStyle_XZones(GetState_SheetStyle());
        public int GetState_SheetZonesY() => GetState_UseCustomSheet() ? GetState_CustomYZones() : Preferences.Preferences.Instance.Get_SheetStyle_YZones(GetState_SheetStyle());
        public int GetState_SheetMarginWidth() => GetState_UseCustomSheet() ? GetState_CustomMarginWidth() : Preferences.Preferences.Instance.Get_SheetStyle_MarginWidth(GetState_SheetStyle());

        /// <summary>
        /// The sheet's sizes, zones and margin are read from its style on each call above, so no
        /// copy of them waits to be refreshed here.
        /// </summary>
        public void Update_SheetStyle()
        {
        }

        public void UpdateDocumentProperties() => GetState_ViewNotifier().Notify_FullUpdate();

        /// <summary>
        /// Selects the parts (by physical designator) and pins ("designator-pin") the list names
        /// and deselects those it lists as unselected; with clearSelected every part and pin it
        /// does not name is deselected. True when the list named an object of this document;
        /// documentFocused is set when one of them was selected.
        /// </summary>
        public bool FastCrossSelectPhysical(ISCHCrossSelectList crossSelectList, ref bool documentFocused, bool clearSelected)
            => FastCrossSelect(crossSelectList, ref documentFocused, clearSelected, designator => designator.GetState_PhysicalDesignator());

        /// <summary>
        /// As FastCrossSelectPhysical, by the parts' logical (sheet) designators.
        /// </summary>
        public bool FastCrossSelectLogical(ISCHCrossSelectList crossSelectList, ref bool documentFocused, bool clearSelected)
            => FastCrossSelect(crossSelectList, ref documentFocused, clearSelected, designator => designator.GetState_Text());

        /// <summary>
        /// Shared by the physical and logical cross-selects; only the designator text the delegate
        /// reads differs.
        /// </summary>
        private bool FastCrossSelect(ISCHCrossSelectList crossSelectList, ref bool documentFocused, bool clearSelected, Func<IDesignator, string> designatorText)
        {
            // Only a SchCrossSelectList can be read. Any other list returns false and leaves
            // documentFocused untouched.
            if (crossSelectList is not Utils.CrossSelect.SchCrossSelectList list)
                return false;
            bool found = false;
            // Only first-level components are visited, through a snapshot of the sheet's
            // components.
            foreach (var component in SchIterator.GetObjects<ISchComponent>(GetDataObject(), TLookupDepth.eLookupFirstLevel, TObjectId.eSchComponent).ToList())
            {
                // A component without a designator gets null here.
                var partDesignator = component.GetState_Designator() is { } designator ? designatorText(designator) : null;
                // The |= operator evaluates both sides, so every part and pin is handled even
                // after a match has been found.
                found |= CrossSelectObject(component, list, "Part", partDesignator, clearSelected, ref documentFocused);
                foreach (var pin in SchIterator.GetObjects<ISchPin>(component, TLookupDepth.eLookupFirstLevel, TObjectId.ePin).ToList())
                    found |= CrossSelectObject(pin, list, "Pin", partDesignator + "-" + pin.GetState_Designator(), clearSelected, ref documentFocused);
            }
            return found;
        }

        private static bool CrossSelectObject(IGraphicalObject graphicalObject, Utils.CrossSelect.SchCrossSelectList list, string objectType, string designator, bool clearSelected, ref bool documentFocused)
        {
            // An object the list does not name is deselected only when clearSelected is set, and
            // never counts as found.
            if (!list.DesignatorExists(objectType, designator))
            {
                if (clearSelected)
                    graphicalObject.SetState_Selection(false);
                return false;
            }
            bool selected = list.ItemSelected(objectType, designator);
            // An object the list names takes the list's selection state, so a listed but
            // unselected object is deselected whatever clearSelected says.
            graphicalObject.SetState_Selection(selected);
            // Only ever switched on here, never back to false, so one selected object anywhere is
            // enough.
            documentFocused |= selected;
            return true;
        }

        public void SetState_BorderOn(bool value) => Document.SetBorderOn(value);
        public void SetState_CustomMarginWidth(int value) => Document.SetCustomMarginWidth(value);
        public void SetState_CustomX(int value) => Document.SetCustomX(value);
        public void SetState_CustomXZones(int value) => Document.SetCustomXZones(value);
        public void SetState_CustomY(int value) => Document.SetCustomY(value);
        public void SetState_CustomYZones(int value) => Document.SetCustomYZones(value);
        public void SetState_DocumentBorderStyle(TSheetDocumentBorderStyle value) => Document.SetDocumentBorderStyle(value);
        public void SetState_ReferenceZonesOn(bool value) => Document.SetReferenceZonesOn(value);
        public void SetState_SheetNumberSpaceSize(int value) => Document.SetSheetNumberSpaceSize(value);
        public void SetState_SheetStyle(TSheetStyle value) => Document.SetSheetStyle(value);
        public void SetState_ShowTemplateGraphics(bool value) => Document.SetShowTemplateGraphics(value);
        public void SetState_TemplateFileName(string value) => Document.SetTemplateFileName(value ?? string.Empty);
        public void SetState_TitleBlockOn(bool value) => Document.SetTitleBlockOn(value);
        public void SetState_UseCustomSheet(bool value) => Document.SetUseCustomSheet(value);
        public void SetState_WorkspaceOrientation(TSheetOrientation value) => Document.SetWorkspaceOrientation(value);

        /// <summary>
        /// A sheet size, zone count or margin set directly is a custom sheet's.
        /// </summary>
        public void SetState_SheetSizeX(int value) => Document.SetCustomX(value);
        /// <summary>
        /// These write the custom fields without switching the custom sheet on. For example, after
        /// SetState_SheetSizeX(1500) on a standard style, GetState_SheetSizeX keeps giving the
        /// style's size until UseCustomSheet is true.
        /// </summary>
        public void SetState_SheetSizeY(int value) => Document.SetCustomY(value);
        public void SetState_SheetZonesX(int value) => Document.SetCustomXZones(value);
        public void SetState_SheetZonesY(int value) => Document.SetCustomYZones(value);
        public void SetState_SheetMarginWidth(int value) => Document.SetCustomMarginWidth(value);

        /// <summary>
        /// The name of a standard sheet style selects it; any other name makes the sheet custom.
        /// </summary>
        public void SetState_CustomSheetStyle(string value)
        {
            // Enum.TryParse without ignoreCase is case-sensitive and also accepts numeric text.
            bool standard = Enum.TryParse(value, out TSheetStyle style);
            if (standard)
            {
                // On a name that does not parse, the stored style is left as it was and only the
                // custom flag changes.
                Document.SetSheetStyle(style);
            }
            // A standard name switches the custom sheet off; any other name switches it on.
            Document.SetUseCustomSheet(!standard);
        }

        public string GetState_ItemRevisionGUID() => Document.GetItemRevisionGUID();
        public void SetState_ItemRevisionGUID(string value) => Document.SetItemRevisionGUID(value ?? string.Empty);
        public string GetState_ReleaseItemGUID() => Document.GetReleaseItemGUID();
        public void SetState_ReleaseItemGUID(string value) => Document.SetReleaseItemGUID(value ?? string.Empty);

        /// <summary>
        /// Passes the flag to the data document's loading state.
        /// </summary>
        public void SetState_InFileLoad(bool value) => Document.SetIsLoading(value);

        public void Notify_FullUpdate() => GetState_ViewNotifier().Notify_FullUpdate();

        /// <summary>
        /// Each call sends one begin-update notice; UnLockViewUpdate sends the matching end-update
        /// notice.
        /// </summary>
        public void LockViewUpdate() => GetState_ViewNotifier().Notify_BeginUpdate();

        public void UnLockViewUpdate() => GetState_ViewNotifier().Notify_EndUpdate();

        /// <summary>
        /// The host's interactive pick of two corners on the current view (the data model's helper);
        /// false when cancelled or with no helper.
        /// </summary>
        public bool ChooseRectangleInteractively(ref TCoordRect argRect, string argPrompt1, string argPrompt2)
            => SchDataModel.Instance.Helper?.Document_ChooseRectangleInteractively(ref argRect, argPrompt1, argPrompt2, false) ?? false;

        /// <summary>
        /// The data model keeps the release vault by its GUID only, so there is no name to refresh.
        /// </summary>
        public void UpdateVaultNameFromGUID()
        {
        }

        public string GetTemplateItemGUID() => Document.GetTemplateItemGUID();
        public string GetTemplateRevisionGUID() => Document.GetTemplateRevisionGUID();
        public string GetTemplateRevisionHRID() => Document.GetTemplateRevisionHRID();
        public string GetTemplateVaultGUID() => Document.GetTemplateVaultGUID();
        public string GetTemplateVaultHRID() => Document.GetTemplateVaultHRID();

        /// <summary>
        /// Both spellings give the same release vault GUID.
        /// </summary>
        public string GetState_ReleasevaultGUID() => Document.GetReleaseVaultGUID();
        public string GetState_ReleaseVaultGUID() => Document.GetReleaseVaultGUID();
        public virtual void SetState_ReleaseVaultGUID(string value) => Document.SetReleaseVaultGUID(value ?? string.Empty);
        /// <summary>
        /// These three are stored only on library data documents; any other document gives an empty
        /// string.
        /// </summary>
        public string GetState_FolderGUID() => (Document as SchDataLibrary)?.GetFolderGUID() ?? string.Empty;
        public string GetState_LifeCycleDefinitionGUID() => (Document as SchDataLibrary)?.GetLifeCycleDefinitionGUID() ?? string.Empty;
        public string GetState_RevisionNamingSchemeGUID() => (Document as SchDataLibrary)?.GetRevisionNamingSchemeGUID() ?? string.Empty;

        public virtual bool GetState_HotspotGridOn() => Document.GetHotSpotGridOn();
        public virtual void SetState_HotSpotGridOn(bool value) => Document.SetHotSpotGridOn(value);
        public int GetState_HotspotGridSize() => Document.GetHotSpotGridSize();
        public void SetState_HotSpotGridSize(int value) => Document.SetHotSpotGridSize(value);
        /// <summary>
        /// ISch_Document spells these two with "Hotspot", so the explicit implementations forward
        /// to the "HotSpot" members.
        /// </summary>
        void ISch_Document.SetState_HotspotGridSize(int value) => SetState_HotSpotGridSize(value);
        void ISch_Document.SetState_HotspotGridOn(bool value) => SetState_HotSpotGridOn(value);
        public bool GetState_SnapGridOn() => Document.GetSnapGridOn();
        public void SetState_SnapGridOn(bool value) => Document.SetSnapGridOn(value);
        public int GetState_SnapGridSize() => Document.GetSnapGridSize();
        public void SetState_SnapGridSize(int value) => Document.SetSnapGridSize(value);
        public bool GetState_VisibleGridOn() => Document.GetVisibleGridOn();
        public void SetState_VisibleGridOn(bool value) => Document.SetVisibleGridOn(value);
        public int GetState_VisibleGridSize() => Document.GetVisibleGridSize();
        public void SetState_VisibleGridSize(int value) => Document.SetVisibleGridSize(value);

        public TUnit GetState_Unit() => Document.GetDisplayUnit();

        public void SetState_Unit(TUnit value)
        {
            // The unit is stored before the views are told, so a view reading it on notice gets
            // the new unit.
            Document.SetDisplayUnit(value);
            GetState_ViewNotifier().Notify_UnitsChanged();
        }

        /// <summary>
        /// Derived from the data document on each call; the tolerance below and the grid prompts
        /// use it.
        /// </summary>
        public TUnitSystem GetState_UnitSystem() => SchDataUtils.GetUnitSystem(Document);

        /// <summary>
        /// The tolerance table is indexed by the document's unit system.
        /// </summary>
        public int GetState_InternalTolerance() => Rt_Schematic.Consts.cSchInternalTolerance[GetState_UnitSystem()];

        /// <summary>
        /// The grid line nearest to the value.
        /// </summary>
        public int GridCoordinateClosest(int value)
        {
            // Uses the snap grid. A size of zero or less returns the value unchanged.
            int gridSize = GetState_SnapGridSize();
            return gridSize > 0 ? GeomUtils.SnapToGrid(value, gridSize) : value;
        }

        /// <summary>
        /// The first grid line at or above the value.
        /// </summary>
        public int GridCoordinateUp(int value)
        {
            int gridSize = GetState_SnapGridSize();
            if (gridSize <= 0)
            {
                return value;
            }
            // In C# the remainder takes the sign of the value. With grid 100, 250 has remainder 50
            // and gives 300, while -250 has remainder -50 and gives -200; 300 gives 300.
            int remainder = value % gridSize;
            return remainder == 0 ? value : remainder > 0 ? value - remainder + gridSize : value - remainder;
        }

        /// <summary>
        /// The hot-spot grid size and the snap grid state and size are read from this document at
        /// the time of the call.
        /// </summary>
        public TLocation GetOffset_ForBestGrid(IHotSpotArray hotSpots, bool hotSpotGridOn)
            => Utils.HotSpot.HotSpotUtils.GetOffset_ForBestGrid(hotSpots, hotSpotGridOn, GetState_HotspotGridSize(), GetState_SnapGridOn(), GetState_SnapGridSize());

        #endregion
    }
}
