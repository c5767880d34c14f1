/*
 * Drives the view while a schematic object is being placed or edited, by highlighting objects
 * connected to it and optionally dimming, zooming and thickening. Each edit kind has a Begin,
 * Success and Stop handler, and placement also has a Partial handler. Begin snapshots the whole
 * document's hot spots with the edited object left out, adds Dim or Zoom to highlightMethods from
 * the preferences, and saves the current zoom rectangle. Partial and Begin highlight connected
 * objects, and Success runs a spatial analysis into a scrap document and highlights with Thicken.
 * Stop resets the highlighter, restores the saved zoom and empties highlightMethods, so each Begin
 * must be paired with its Stop.
 */
using System;
using System.Linq;
using Melnotro.DotNetSupport;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.SchDataModelHelpers;
using SCHInterfaces;
using static RT_SchDataModel.THighlightMode;
using static RT_Workspace.THighlightMethod;
using static RT_Workspace.TSymbolControlMode;
using TCoordRect = Basic.TCoordRect;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.Robots
{
    public class AutoFocusAssistant : AbstractAssistant
    {
        #region Data Members
        /// <summary>
        /// Owned COM wrapper around the highlighter that does the actual highlighting; disposed in
        /// Dispose(true).
        /// </summary>
        private readonly ComWrapper<RT_SchDataModel.IConnectivityHighlighter> connectivityHighlighter;
        /// <summary>
        /// Highlight methods collected by a Begin handler and read by the matching Partial and Stop
        /// handlers; Set only adds flags, and only the Stop handlers empty the set.
        /// </summary>
        private RT_Workspace.THighlightMethodSet highlightMethods;
        /// <summary>
        /// View rectangle saved before zooming; CDefaultMaxMinRect means nothing is saved, which
        /// stops a restore from happening twice.
        /// </summary>
        private TCoordRect saveZoomRectangle;
        #endregion

        #region Constructor, Destructor and related
        public AutoFocusAssistant(Interfaces.IAssistantContext assistantContext)
            : base(assistantContext)
        {
            // One highlighter is created per assistant and kept until disposal, so every edit
            // session shares it.
            connectivityHighlighter = new ComWrapper<RT_SchDataModel.IConnectivityHighlighter>(
                context.SchDataModelHelper.CreateConnectivityHighlighter());
            highlightMethods = new RT_Workspace.THighlightMethodSet();
            // Starts at the sentinel so a Stop that arrives without a Begin that saved a rectangle
            // does not zoom.
            saveZoomRectangle = GeometryUtils.CDefaultMaxMinRect;
        }

        protected override void Dispose(bool disposing)
        {
            // The wrapper is released only on an explicit Dispose; the finalizer path leaves it
            // alone.
            if (disposing)
            {
                connectivityHighlighter?.Dispose();
            }
        }
        #endregion

        #region IAssistant required methods
        /// <summary>
        /// Accepts only edit-object notifications whose object belongs to a document that has a
        /// graphical view, and only for the object kinds listed below.
        /// </summary>
        public override bool CanHandleNotification(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return false;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt()?.ServerDocument()?
                    .GetFirstGraphicalView() is { } view))
            {
                return false;
            }

            TObjectId objectId = graphicalObject.GetState_ObjectId();
            // True for the find-job critical object id, for any id in the connective-object set,
            // or when the view's object editor can edit this object's text in place.
            bool isCriticalObject = (objectId == TObjectId.eFindJobCriticalObject) ||
                                    RtSchematicExt.ConnectiveObjectsSet.Contains(objectId) ||
                                    view.ObjectEditor().CanEditTextInPlace(graphicalObject);
            return isCriticalObject;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Starts interactive placement; nothing is highlighted yet because the object is not
        /// connected to anything.
        /// </summary>
        protected override void Handle_InteractivePlacementBegin(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt()?.ServerDocument()?.GetFirstGraphicalView() is { } view))
            {
                return;
            }

            // Takes the hot spot snapshot only after the view check passes, and before the
            // preference flags are added.
            SetDocumentHotSpots(graphicalObject);

            if (context.Preferences.Get_AF_PlacementDim())
            {
                highlightMethods.Set(eHighlight_Dim);
            }

            if (context.Preferences.Get_AF_PlacementZoom())
            {
                highlightMethods.Set(eHighlight_Zoom);
            }

            // Checks the set rather than the preference, so a Zoom flag still present from a
            // session with no Stop also causes the rectangle to be saved.
            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                RememberCurrentZoomRectangle(view);
            }
        }

        /// <summary>
        /// Called while the object is being placed; highlights what the object currently touches,
        /// using the hot spots snapshotted at Begin.
        /// </summary>
        protected override void Handle_InteractivePlacementPartial(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            // A free wire with at least two vertices is highlighted only when one of its last two
            // vertices lands on a hot spot or a hot-spot line. The count check also keeps
            // AnyNewHotSpotHit from reading vertex 0.
            if (graphicalObject is IWire wire && !wire.GetState_IsInContainer() &&
                wire.GetState_VerticesCount() >= 2 &&
                !AnyNewHotSpotHit(wire))
            {
                return;
            }

            // Used only as a guard; the view itself is not needed here.
            if (!(schDoc.ServerDocument()?.GetFirstGraphicalView() is { }))
            {
                return;
            }

            // The placed object was kept out of the snapshot, so the search starts from an object
            // that its hot spots touch. Nothing is highlighted when none is found.
            var firstConnected = GetFirstConnectedObject(graphicalObject);
            if (firstConnected != null)
            {
                HighlightObjectsConnectedTo(firstConnected, highlightMethods, hmInteractiveEditing, true);
            }
        }

        /// <summary>
        /// Placement finished; thickens the connected net when the preference is on.
        /// </summary>
        protected override void Handle_InteractivePlacementSuccess(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            if (context.Preferences.Get_AF_PlacementThicken())
            {
                // Registers the placed object with the analysis context so that the scrap document
                // includes its new position. A null result is passed on as the default scrap
                // document.
                var scrapDocument = PerformSpatialAnalysis(schDoc, graphicalObject);
                var thickenSet = new RT_Workspace.THighlightMethodSet(eHighlight_Thicken);
                HighlightObjectsConnectedTo(graphicalObject, thickenSet, hmSpatialAnalysis, true, scrapDocument);
            }
        }

        /// <summary>
        /// Ends placement. The steps run in a fixed order: clear hot spots, reset the highlighter,
        /// restore the zoom, then empty the method set.
        /// </summary>
        protected override void Handle_InteractivePlacementStop(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            ResetDocumentHotSpots();
            // Must run before highlightMethods is emptied, because the reset reads that field.
            ConnectivityHighlighterReset(graphicalObject, highlightMethods);

            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                SetCurrentZoomToRememberedRectangle(schDoc);
            }

            // A fresh set stops this session's flags from carrying into the next Begin.
            highlightMethods = new RT_Workspace.THighlightMethodSet();
        }

        /// <summary>
        /// Starts a property edit: snapshot, choose flags, save the zoom, highlight, then update
        /// the cursor.
        /// </summary>
        protected override void Handle_EditPropertyBegin(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            // Runs before the view check, so the snapshot is taken even when the function returns
            // for lack of a view.
            SetDocumentHotSpots(graphicalObject);

            if (!(schDoc.ServerDocument()?.GetFirstGraphicalView() is { } view))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditPropertyDim())
            {
                highlightMethods.Set(eHighlight_Dim);
            }

            if (context.Preferences.Get_AF_EditPropertyZoom())
            {
                highlightMethods.Set(eHighlight_Zoom);
            }

            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                RememberCurrentZoomRectangle(view);
            }

            // Highlighting may zoom the view; the logical cursor position is updated only after
            // that.
            HighlightObjectsConnectedTo(graphicalObject, highlightMethods, hmObjectLocation, true);
            
            view.UpdateLogicalCursorPosition();
        }

        /// <summary>
        /// Property edit finished; the spatial analysis runs over the whole document without
        /// registering the edited object.
        /// </summary>
        protected override void Handle_EditPropertySuccess(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditLocationThicken())
            {
                var scrapDocument = PerformSpatialAnalysis(schDoc);
                var thickenSet = new RT_Workspace.THighlightMethodSet(eHighlight_Thicken);
                HighlightObjectsConnectedTo(graphicalObject, thickenSet, hmSpatialAnalysis, true, scrapDocument);
            }
        }

        /// <summary>
        /// Same teardown order as the other Stop handlers: hot spots, highlighter reset, zoom
        /// restore, then an empty method set.
        /// </summary>
        protected override void Handle_EditPropertyStop(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            ResetDocumentHotSpots();
            ConnectivityHighlighterReset(graphicalObject, highlightMethods);

            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                SetCurrentZoomToRememberedRectangle(schDoc);
            }

            highlightMethods = new RT_Workspace.THighlightMethodSet();
        }

        /// <summary>
        /// Starts a location edit; the flow matches the property-edit Begin but without the cursor
        /// update.
        /// </summary>
        protected override void Handle_EditLocationBegin(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            SetDocumentHotSpots(graphicalObject);

            if (!(schDoc.ServerDocument()?.GetFirstGraphicalView() is { } view))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditLocationDim())
            {
                highlightMethods.Set(eHighlight_Dim);
            }

            if (context.Preferences.Get_AF_EditLocationZoom())
            {
                highlightMethods.Set(eHighlight_Zoom);
            }

            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                RememberCurrentZoomRectangle(view);
            }

            HighlightObjectsConnectedTo(graphicalObject, highlightMethods, hmObjectLocation, true);
        }

        /// <summary>
        /// Location edit finished; runs the document-wide analysis and thickens the connected
        /// objects when the preference is on.
        /// </summary>
        protected override void Handle_EditLocationSuccess(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditLocationThicken())
            {
                var scrapDocument = PerformSpatialAnalysis(schDoc);
                var thickenSet = new RT_Workspace.THighlightMethodSet(eHighlight_Thicken);
                HighlightObjectsConnectedTo(graphicalObject, thickenSet, hmSpatialAnalysis, true, scrapDocument);
            }
        }

        /// <summary>
        /// Same teardown order as the other Stop handlers.
        /// </summary>
        protected override void Handle_EditLocationStop(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            ResetDocumentHotSpots();
            ConnectivityHighlighterReset(graphicalObject, highlightMethods);

            if (highlightMethods.ContainsValue(eHighlight_Zoom))
            {
                SetCurrentZoomToRememberedRectangle(schDoc);
            }

            highlightMethods = new RT_Workspace.THighlightMethodSet();
        }

        /// <summary>
        /// Starts in-place text editing. No hot spot snapshot is taken, and when the
        /// zoom-connection preference is off only the Dim flag is recorded and nothing is
        /// highlighted.
        /// </summary>
        protected override void Handle_EditTextInPlaceBegin(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            if (!(schDoc.ServerDocument()?.GetFirstGraphicalView() is { } view))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditInPlaceDim())
            {
                highlightMethods.Set(eHighlight_Dim);
            }

            // Zoom restore for in-place text depends on this preference alone, not on the
            // eHighlight_Zoom flag. The matching Stop checks the same preference.
            if (context.Preferences.Get_AF_EditInPlaceZoomConnection())
            {
                RememberCurrentZoomRectangle(view);
                // With text-only zoom the view targets the text box itself, and eHighlight_Zoom
                // stays unset so the highlighter does not zoom again.
                if (context.Preferences.Get_AF_EditInPlaceZoomText())
                {
                    ZoomOnTextOnly(graphicalObject, schDoc);
                }
                else
                {
                    highlightMethods.Set(eHighlight_Zoom);
                }

                HighlightObjectsConnectedTo(graphicalObject, highlightMethods, hmObjectLocation, true);
            }
        }

        /// <summary>
        /// Restores the zoom before resetting the highlighter and never touches the hot spot array,
        /// because the matching Begin never filled it.
        /// </summary>
        protected override void Handle_EditTextInPlaceStop(IAssistantNotification aNotification)
        {
            if (!(aNotification is IEditObjectNotification editObjectNotification))
            {
                return;
            }

            var graphicalObject = editObjectNotification.GetState_GraphicalObject();
            if (!(graphicalObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            if (context.Preferences.Get_AF_EditInPlaceZoomConnection())
            {
                SetCurrentZoomToRememberedRectangle(schDoc);
            }

            ConnectivityHighlighterReset(graphicalObject, highlightMethods);

            highlightMethods = new RT_Workspace.THighlightMethodSet();
        }

        /// <summary>
        /// Returns true when the wire's last two vertices touch the snapshot, that is, either
        /// vertex equals a hot spot or lies on a hot-spot line. Vertices and hot spots are 1-based,
        /// so for a 3-vertex wire vertices 2 and 3 are tested.
        /// </summary>
        private bool AnyNewHotSpotHit(IWire aWire)
        {
            var wholeDocumentHotSpots = context.HotSpotArrayFactory.HotSpotArray_WholeDocument();
            int verticesCount = aWire.GetState_VerticesCount();
            bool hit = false;

            // Stops at the first point match; lines are tested only when no point matched.
            for (int hotSpotIndex = 1; hotSpotIndex <= wholeDocumentHotSpots.GetState_Count() && !hit; hotSpotIndex++)
            {
                hit = GeometryUtils.LocationsEqual(wholeDocumentHotSpots.GetState_HotSpot(hotSpotIndex), aWire.GetState_Vertex(verticesCount - 1)) ||
                      GeometryUtils.LocationsEqual(wholeDocumentHotSpots.GetState_HotSpot(hotSpotIndex), aWire.GetState_Vertex(verticesCount));
            }

            if (hit)
            {
                return true;
            }

            // Any match ends the loop, and the last value of hit is the result.
            for (int hotSpotLineIndex = 1; hotSpotLineIndex <= wholeDocumentHotSpots.GetState_LineCount() && !hit; hotSpotLineIndex++)
            {
                hit = GeometryUtils.LocationOnLine(wholeDocumentHotSpots.GetState_HotSpotLine(hotSpotLineIndex).Location1,
                    wholeDocumentHotSpots.GetState_HotSpotLine(hotSpotLineIndex).Location2, aWire.GetState_Vertex(verticesCount - 1)) ||
                      GeometryUtils.LocationOnLine(wholeDocumentHotSpots.GetState_HotSpotLine(hotSpotLineIndex).Location1,
                    wholeDocumentHotSpots.GetState_HotSpotLine(hotSpotLineIndex).Location2, aWire.GetState_Vertex(verticesCount));
            }

            return hit;
        }

        /// <summary>
        /// Finds an object connected to aObject by checking aObject's own hot spots against the
        /// whole-document snapshot in four passes: point equals point, own point on a document
        /// line, document point on an own line, and lines touching. The first match with a
        /// non-empty object list wins.
        /// </summary>
        private IGraphicalObject GetFirstConnectedObject(IGraphicalObject aObject)
        {
            IGraphicalObject firstConnected = null;
            var wholeDocumentHotSpots = context.HotSpotArrayFactory.HotSpotArray_WholeDocument();
            var objectHotSpots = context.HotSpotArrayFactory.CreateHotSpotArray();
            objectHotSpots.AddObjectHotSpots(aObject);

            int objectHotSpotCount = objectHotSpots.GetState_Count();

            for (int objectHotSpotIndex = 1; objectHotSpotIndex <= objectHotSpotCount; objectHotSpotIndex++)
            {
                for (int docHotSpotIndex = 1, count = wholeDocumentHotSpots.GetState_Count();
                     docHotSpotIndex <= count; docHotSpotIndex++)
                {
                    if (GeometryUtils.LocationsEqual (objectHotSpots.GetState_HotSpot(objectHotSpotIndex),
                        wholeDocumentHotSpots.GetState_HotSpot(docHotSpotIndex)))
                    {
                        // Takes the last object at the matched spot; the list index is 0-based, so
                        // with 3 objects index 2 is used. An empty list gives -1, and the search
                        // then goes on.
                        int targetIndex = wholeDocumentHotSpots.GetState_HotSpotObjects(docHotSpotIndex).GetCount_ISafeInterfaceList()-1;
                        if (targetIndex != -1)
                        {
                            firstConnected = wholeDocumentHotSpots.GetState_HotSpotObjects(docHotSpotIndex)
                                .Get_ISafeInterfaceList(targetIndex) as IGraphicalObject;
                            // The result of the "as" cast is returned even when it is null, that
                            // is, when the object is not an IGraphicalObject; later passes are
                            // then not tried.
                            return firstConnected;
                        }
                    }
                }
            }

            // Second pass: each of the object's points is tested against the document's hot-spot
            // lines.
            objectHotSpotCount = objectHotSpots.GetState_Count();
            for (int objectHotSpotIndex = 1; objectHotSpotIndex <= objectHotSpotCount; objectHotSpotIndex++)
            {
                for (int docHotSpotLineIndex = 1, count = wholeDocumentHotSpots.GetState_LineCount();
                     docHotSpotLineIndex <= count; docHotSpotLineIndex++)
                {
                    if (GeometryUtils.LocationOnLine(wholeDocumentHotSpots.GetState_HotSpotLine(docHotSpotLineIndex).Location1,
                        wholeDocumentHotSpots.GetState_HotSpotLine(docHotSpotLineIndex).Location2, objectHotSpots.GetState_HotSpot(objectHotSpotIndex)))
                    {
                        int targetIndex = wholeDocumentHotSpots.GetState_HotSpotLineObjects(docHotSpotLineIndex)
                            .GetCount_ISafeInterfaceList() - 1;
                        if (targetIndex != -1)
                        {
                            firstConnected = wholeDocumentHotSpots.GetState_HotSpotLineObjects(docHotSpotLineIndex)
                                .Get_ISafeInterfaceList(targetIndex) as IGraphicalObject;
                            return firstConnected;
                        }
                    }
                }
            }

            // Third pass: each document point is tested against the object's own hot-spot lines.
            int docHotSpotLines = objectHotSpots.GetState_LineCount();
            for (int objectHotSpotLineIndex = 1; objectHotSpotLineIndex <= docHotSpotLines; objectHotSpotLineIndex++)
            {
                for (int docHotSpotIndex = 1, count = wholeDocumentHotSpots.GetState_Count();
                     docHotSpotIndex <= count; docHotSpotIndex++)
                {
                    if (GeometryUtils.LocationOnLine(objectHotSpots.GetState_HotSpotLine (objectHotSpotLineIndex).Location1,
                        objectHotSpots.GetState_HotSpotLine(objectHotSpotLineIndex).Location2,
                        wholeDocumentHotSpots.GetState_HotSpot(docHotSpotIndex)))
                    {
                        int targetIndex = wholeDocumentHotSpots.GetState_HotSpotObjects(docHotSpotIndex)
                            .GetCount_ISafeInterfaceList() - 1;
                        if (targetIndex != -1)
                        {
                            firstConnected = wholeDocumentHotSpots.GetState_HotSpotObjects(docHotSpotIndex)
                                .Get_ISafeInterfaceList(targetIndex) as IGraphicalObject;
                            return firstConnected;
                        }
                    }
                }
            }

            // Fourth pass: line against line, using LinesTouch.
            docHotSpotLines = objectHotSpots.GetState_LineCount();
            for (int objectHotSpotLineIndex = 1; objectHotSpotLineIndex <= docHotSpotLines; objectHotSpotLineIndex++)
            {
                for (int docHotSpotLineIndex = 1, count = wholeDocumentHotSpots.GetState_LineCount();
                     docHotSpotLineIndex <= count; docHotSpotLineIndex++)
                {
                    if (GeometryUtils.LinesTouch(objectHotSpots.GetState_HotSpotLine(objectHotSpotLineIndex).Location1,
                        objectHotSpots.GetState_HotSpotLine(objectHotSpotLineIndex).Location2,
                        wholeDocumentHotSpots.GetState_HotSpotLine(docHotSpotLineIndex).Location1,
                        wholeDocumentHotSpots.GetState_HotSpotLine(docHotSpotLineIndex).Location2))
                    {
                        int targetIndex = wholeDocumentHotSpots.GetState_HotSpotLineObjects(docHotSpotLineIndex)
                            .GetCount_ISafeInterfaceList() - 1;
                        if (targetIndex != -1)
                        {
                            firstConnected = wholeDocumentHotSpots.GetState_HotSpotLineObjects(docHotSpotLineIndex)
                                .Get_ISafeInterfaceList(targetIndex) as IGraphicalObject;
                            return firstConnected;
                        }
                    }
                }
            }

            // Reached only when no pass matched, so the result is null.
            return firstConnected;
        }

        /// <summary>
        /// Rebuilds the whole-document hot spot array shared through the factory, so that it holds
        /// every hot spot except those of aObject.
        /// </summary>
        private void SetDocumentHotSpots(IGraphicalObject aObject)
        {
            var hsArray = context.HotSpotArrayFactory.HotSpotArray_WholeDocument();
            // The reset comes first, so a stale snapshot is cleared even when aObject has no owner
            // document.
            hsArray.Reset();
            if (!(aObject?.GetOwnerDocumentExt() is { } schDoc))
            {
                return;
            }

            // Turned off while the document adds its objects, so the edited object cannot later
            // match itself in GetFirstConnectedObject; turned back on afterwards.
            aObject.SetState_EnableAddToHotSpots(false);
            hsArray.AddObjectHotSpots((IGraphicalObject)schDoc);
            aObject.SetState_EnableAddToHotSpots(true);
            // Duplicate locations are removed after all objects have been added.
            hsArray.RemoveRedundantLocations();
        }

        private void ResetDocumentHotSpots()
        {
            context.HotSpotArrayFactory.HotSpotArray_WholeDocument().Reset();
        }

        /// <summary>
        /// Runs a spatial analysis in a temporary context keyed by the document's file name and
        /// returns the generated document, or null when no manager or context is available.
        /// </summary>
        private RT_Workspace.IDocument PerformSpatialAnalysis(ISchDocument document,
            IGraphicalObject aGraphicalObject = null)
        {
            var documentName = document.ServerDocumentBasic().GetFileName();
            document.IsDocumentObjectIdEx(out var objectId);
            // The object id from the out parameter is used whatever IsDocumentObjectIdEx returns.
            var spManager = context.SpatialAnalysisContextsManager(objectId);
            var spContext = spManager?.CreateContext(documentName);
            if (spContext == null)
            {
                return null;
            }

            try
            {
                // Only placement passes an object here, so that the analysis updates it; edit
                // handlers analyse the document as it stands.
                if (aGraphicalObject != null)
                {
                    spContext.RegisterObjectToBeUpdated(aGraphicalObject);
                }

                spContext.PerformSpatialAnalysis();
                return spContext.GenerateDMDocument();
            }
            finally
            {
                // The context is destroyed by the same file name even when analysis or generation
                // throws, so no context is left registered.
                spManager.DestroyContext(documentName);
            }
        }

        /// <summary>
        /// Stores the four edges of the view's virtual rectangle; the next restore zooms back to
        /// them.
        /// </summary>
        private void RememberCurrentZoomRectangle(ISCH_GraphicalViewInterface aView)
        {
            var currentZoomRect = aView.GetState_VirtualRect();
            saveZoomRectangle.Left = currentZoomRect.Left;
            saveZoomRectangle.Right = currentZoomRect.Right;
            saveZoomRectangle.Bottom = currentZoomRect.Bottom;
            saveZoomRectangle.Top = currentZoomRect.Top;
        }

        /// <summary>
        /// Zooms to the bounding rectangle of the object's text box, with an empty exclude set.
        /// Callers save the current rectangle first, because the test below compares against it.
        /// </summary>
        private void ZoomOnTextOnly(IGraphicalObject aObject, ISchDocument aDocument)
        {
            var excludeSet = new Rt_Schematic.TObjectSet();
            var zoomRectangle = context.BoundingRectangleFactory.Create(TBoundingRectangleType.brtTextBox, aObject,
                ref excludeSet).Calculate();

            // Text already strictly inside the previous view: the text rectangle is clipped
            // against that view, with margins of 300 and 100 converted by DxpsToCoord, and the
            // zoom is centred on the cursor.
            if (GeometryUtils.RectStrictlyEnclosedInRect(zoomRectangle, saveZoomRectangle))
            {
                GeometryUtils.ClipZoomRectangleKeepInBoundary(ref zoomRectangle, saveZoomRectangle,
                    RtSchematicExt.DxpsToCoord(300),
                    RtSchematicExt.DxpsToCoord(100));
                aDocument.GetState_ViewNotifier().Notify_ZoomOnCursor(zoomRectangle);
            }
            else
            {
                // Otherwise the rectangle is inflated by 150 and 50, also converted by
                // DxpsToCoord, and the view zooms straight to it.
                GeometryUtils.InflateRect(zoomRectangle, RtSchematicExt.DxpsToCoord(150),
                    RtSchematicExt.DxpsToCoord(50));
                aDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRectangle);
            }
        }

        /// <summary>
        /// Restores the view saved by RememberCurrentZoomRectangle, once.
        /// </summary>
        private void SetCurrentZoomToRememberedRectangle(ISchDocument aDocument)
        {
            // The sentinel means nothing is saved or it has already been restored, so the view is
            // left as it is.
            if (GeometryUtils.RectangleEqualRectangle(saveZoomRectangle, GeometryUtils.CDefaultMaxMinRect))
            {
                return;
            }

            aDocument.GetState_ViewNotifier().Notify_ZoomOnRectangle(saveZoomRectangle);
            // Resetting to the sentinel makes a second call a no-op until the next save.
            saveZoomRectangle = GeometryUtils.CDefaultMaxMinRect;
        }

        /// <summary>
        /// Forwards to the highlighter; does nothing when the wrapper or its value is null.
        /// ignoreFirstItem and scrapDocument are passed through unchanged.
        /// </summary>
        private void HighlightObjectsConnectedTo(IGraphicalObject sourceObject, RT_Workspace.THighlightMethodSet methods,
            RT_SchDataModel.THighlightMode highlightMode, bool ignoreFirstItem,
            RT_Workspace.IDocument scrapDocument = null)
        {
            connectivityHighlighter?.Value?.HighlightObjectsConnectedTo(sourceObject as Rt_Schematic.ISch_GraphicalObject,
                methods, highlightMode, ignoreFirstItem, scrapDocument);
        }

        /// <summary>
        /// Clears the highlighting for the source object, passing the current highlightMethods
        /// field so that the flags set at Begin are the ones undone.
        /// </summary>
        private void ConnectivityHighlighterReset(IGraphicalObject sourceObject,
            RT_Workspace.THighlightMethodSet methods)
        {
            connectivityHighlighter?.Value?.Reset(sourceObject as Rt_Schematic.ISch_GraphicalObject,
                highlightMethods);
        }
        #endregion
    }
}
