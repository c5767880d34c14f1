/*
 * Tidies wires, harness lines and other polylines after a schematic object is placed, moved or has
 * its properties edited, mostly gated by the polyline optimization preference. Begin notifications
 * clear the shared state and record the document that owns the edited object. Success
 * notifications record that object as the main object and run the pipeline, and stop and abort
 * notifications clear everything again. The pipeline runs spatial analysis on the project's scrap
 * document and gathers the polylines whose hotspots meet the main object's, splitting them into
 * segments held in two list pairs. It then optionally breaks segments at components, merges
 * collinear and connected segments, unregisters changed old polylines and registers the new
 * segments. A moved sheet goes through a clipboard variant that first adds auto junctions to the
 * sheet's wire and bus connections.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Interfaces;
using rt_basic;
using Rt_Schematic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using SCHInterfaces;
using SafeInterfaceList = Melnotro.Edp.Classes.Utils.SafeInterfaceList;

#endregion



namespace Melnotro.Sch.DataModel.Robots
{
    /// <summary>
    /// One instance keeps its lists and fields from the begin notification of an edit to its
    /// success notification, so the handlers of one edit must not interleave with those of another.
    /// </summary>
    public class WireOptimizerAssistant : AbstractAssistant
    {
        public WireOptimizerAssistant(IAssistantContext context) : base(context)
        {
        }

        /// <summary>
        /// Values written to each polyline's general field by
        /// UpdateOldPolylinesOrRegisterNewPolylines. UnknownMarker is the reset value, and
        /// UnchangedMarker flags an old polyline together with a new segment that has matching
        /// vertices.
        /// </summary>
        private const ushort UnknownMarker = 0;
        private const ushort UnchangedMarker = 1;

        /// <summary>
        /// Filled by ConvertPolylineIntoSegments. The edited pair holds the main object's own
        /// polylines, or for a sheet those inside it, and the contained pair holds the other
        /// document polylines that touch it. In each pair the polyline list holds the old polylines
        /// that the segments replace.
        /// </summary>
        private readonly List<IBasicPolyline> editedSegments = new List<IBasicPolyline>();
        private readonly List<IBasicPolyline> editedPolylines = new List<IBasicPolyline>();
        private readonly List<IBasicPolyline> containedSegments = new List<IBasicPolyline>();
        private readonly List<IBasicPolyline> containedPolylines = new List<IBasicPolyline>();

        /// <summary>
        /// Set by the Begin handlers from the edited object's owner document and cleared by
        /// ClearAndResetAll. The success handlers skip optimization while it is null.
        /// </summary>
        private ISchDocument targetDocument;
        /// <summary>
        /// The object named by the success notification. Every optimization step reads it, so it
        /// must be set before any of them runs.
        /// </summary>
        private IGraphicalObject mainObject;



        /// <summary>
        /// True when the object has an owner document and its state does not mark it as being in a
        /// container.
        /// </summary>
        private bool ObjectIsBeingPlaced(IGraphicalObject graphicalObject)
        {
            return graphicalObject.GetOwnerDocumentExt() != null && !graphicalObject.GetState_IsInContainer();
        }

        /// <summary>
        /// True only for the main object instance itself, compared by reference, and only when
        /// ObjectIsBeingPlaced is false.
        /// </summary>
        private bool ObjectIsBeingEdited(IGraphicalObject graphicalObject)
        {
            return (!ObjectIsBeingPlaced(graphicalObject)) && ReferenceEquals(graphicalObject, mainObject);
        }


        private void ConvertPolylineIntoSegments(IBasicPolyline originalPolyline)
        {
            List<IBasicPolyline> polylineSegmentsList;
            List<IBasicPolyline> polylinesList;
            // Because && binds tighter than ||, the sheet test belongs only to the third
            // alternative. The main object always passes one of the first two checks, so it always
            // lands in the edited lists. A polyline contained in a sheet main object also goes
            // there, and any other polyline goes to the contained lists.
            if (ObjectIsBeingPlaced(originalPolyline) || ObjectIsBeingEdited(originalPolyline)
                || mainObject.GetState_ObjectId() == TObjectId.eSheet && originalPolyline.IsContainedIn(mainObject))
            {
                polylineSegmentsList = editedSegments;
                polylinesList = editedPolylines;
            }
            else
            {
                polylineSegmentsList = containedSegments;
                polylinesList = containedPolylines;
            }
            // Both lists chosen above are handed to the shared helper together with the polyline.
            ObjectDragger.OptimizePolyline.ConvertPolyLineIntoSegments(originalPolyline, polylineSegmentsList, polylinesList);
        }


        private void AddConnectionsForAutoJunctions()
        {
            var sheet = mainObject.GetOwnerDocumentExt() as ISheet;
            // Nothing is added when the main object's owner document is not a sheet.
            if (sheet == null) return;

            var documentObjectsList = new SafeInterfaceList(new List<object>());
            // Only first-level objects of the main object are collected, so the finder sees
            // nothing nested deeper.
            mainObject.GetIteratedObjects(TIterationDepth.eIterateFirstLevel, documentObjectsList);

            // The finder constructor throws ArgumentNullException if the context supplies no
            // hotspot array factory.
            var finder = new AutoJunctionFinder(sheet, documentObjectsList, context.HotSpotArrayFactory);
            finder.AddWireJunctionsToSheetConnections();
        }

        private void PerformWireOptimization()
        {
            // A Bezier main object is left untouched.
            if (mainObject is IBezier)
                return;

            var document = mainObject.GetOwnerDocumentExt();

            // Schematic documents go through spatial analysis first. Harness library documents
            // skip it and run the same five steps directly.
            if (DocumentUtils.IsDocumentObjectIdEx(document, out var documentObjectId))
            {
                var documentName = document.GetState_DocumentName();
                var spatialAnalysisManager = context.SpatialAnalysisContextsManager.Invoke(documentObjectId);
                // The created context may be null. In that case the main object is not registered
                // and DestroyContext is not called.
                var spatialAnalysisContext = spatialAnalysisManager.CreateContext(documentName);

                try
                {
                    spatialAnalysisContext?.RegisterObjectToBeUpdated(mainObject);

                    // Without a focused project or a scrap document nothing is optimized, and the
                    // return still passes through the finally block.
                    if (!PerformSpatialAnalysis(document))
                        return;

                    // Order matters. Segments must exist before they are broken or merged, and
                    // merging must finish before old and new polylines are compared in the update
                    // step.
                    GatherAndConvertPolylinesToOptimize();
                    BreakPolylinesIfNecessary();

                    MergeCoLinearPolylines();
                    MergeConnectedPolylines();

                    UpdateOldPolylinesOrRegisterNewPolylines();

                    context.SpatialAnalysisContextsManager.Invoke(documentObjectId).CheckForOptimizedWires(documentName);
                }
                finally
                {
                    // DestroyContext runs only for a context that was actually created, and it
                    // runs even when a step returns early or throws.
                    if (spatialAnalysisContext != null)
                    {
                        context.SpatialAnalysisContextsManager.Invoke(documentObjectId).DestroyContext(documentName);
                    }
                }
            }
            else if (DocumentUtils.IsHarnessLibraryObjectIdEx(document, out var harnessLibraryObjectId))
            {
                GatherAndConvertPolylinesToOptimize();
                BreakPolylinesIfNecessary();

                MergeCoLinearPolylines();
                MergeConnectedPolylines();

                UpdateOldPolylinesOrRegisterNewPolylines();
            }
        }


        private void PerformWireOptimizationForClipboard()
        {
            // Runs only for a sheet main object. The cast to IClipBoardContainer further down
            // expects such a sheet to implement that interface.
            if (mainObject.GetState_ObjectId() != TObjectId.eSheet)
                return;

            var document = mainObject.GetOwnerDocumentExt();

            if (!DocumentUtils.IsDocumentObjectIdEx(document, out var documentObjectId))
                return;

            var documentName = document.GetState_DocumentName();
            var spatialAnalysisManager = context.SpatialAnalysisContextsManager.Invoke(documentObjectId);
            var spatialAnalysisContext = spatialAnalysisManager.CreateContext(documentName);

            // Registers every first-level spatial object of the sheet with the analysis context,
            // not only the sheet itself.
            void RegisterObjectsForSpatialAnalysis() 
            {
                foreach (var graphicalObject in SchIterator.GetObjects<IGraphicalObject>(mainObject,
                    TLookupDepth.eLookupFirstLevel, new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray)))
                {
                    spatialAnalysisContext.RegisterObjectToBeUpdated(graphicalObject);
                }
            }

            // Converts every first-level wire of the sheet. Wires contained in the sheet land in
            // the edited lists.
            void ConvertIntoSegments()
            {
                foreach (var wire in SchIterator.GetObjects<IWire>(mainObject, TLookupDepth.eLookupFirstLevel, new TObjectSet(TObjectId.eWire)))
                {
                     ConvertPolylineIntoSegments(wire);
                }
            }

            try
            {
                if (spatialAnalysisContext != null)
                {
                    RegisterObjectsForSpatialAnalysis();
                }

                if (!PerformSpatialAnalysis(document))
                    return;

                // An empty whole-document hotspot array leaves nothing to connect to, so the run
                // stops before touching the lists.
                if (context.HotSpotArrayFactory.HotSpotArray_WholeDocument().GetState_Count() == 0)
                    return;

                // Starts from empty lists so that segments left from an earlier run are not merged
                // or registered again.
                editedSegments.Clear();
                editedPolylines.Clear();
                containedSegments.Clear();
                containedPolylines.Clear();

                // Junctions are added before gathering. The sheet's wires are converted only after
                // BreakPolylinesIfNecessary, which cuts containedSegments alone.
                AddConnectionsForAutoJunctions();
                GatherAndConvertDocumentPolylinesToOptimize();
                BreakPolylinesIfNecessary();
                ConvertIntoSegments();

                MergeCoLinearPolylines();
                MergeConnectedPolylines();

                UpdateOldPolylinesOrRegisterNewPolylines();

                // The manager fetched above is reused here, whereas the general path looks it up
                // again by document id.
                spatialAnalysisManager.CheckForOptimizedWires(documentName);
            }
            finally
            {
                if (spatialAnalysisContext != null)
                {
                    spatialAnalysisManager.DestroyContext(documentName);
                }
            }
        }

        private void GatherAndConvertDocumentPolylinesToOptimize()
        {
            TObjectSet polylineSet;
            // Records the polylines already converted, since one polyline can appear at several
            // matching hotspots.
            var convertedLines = new HashSet<IGraphicalObject>();

            void AddHotspotObjects(ISafeInterfaceList hotspotObjectList)
            {
                for (int i = 0, iEnd = hotspotObjectList.GetCount_ISafeInterfaceList(); i < iEnd; i++)
                {
                    var graphicalObject = (IGraphicalObject) hotspotObjectList.Get_ISafeInterfaceList(i);
                    // convertedLines.Add comes last in the condition, so a polyline is recorded
                    // only after it passes every other check. Add returns false for a polyline
                    // seen before, which skips it.
                    if (graphicalObject is IBasicPolyline polyline && polyline.IsSuitableForOptimization() && 
                        polylineSet.ContainsValue(polyline.GetState_ObjectId()) && convertedLines.Add(graphicalObject))
                    {
                        ConvertPolylineIntoSegments(polyline);
                    }
                }
            }

            // Limits which polyline kinds are gathered. A polyline main object gathers only its
            // own kind, a sheet gathers wires, signal harnesses and harness lines, and any other
            // object gathers every polyline kind.
            if (SchDataConsts.PolylineObjectSet.ContainsValue(mainObject.GetState_ObjectId()))
            {
                polylineSet = new TObjectSet(mainObject.GetState_ObjectId());
            }
            else if (mainObject.GetState_ObjectId() == TObjectId.eSheet)
            {
                polylineSet = new TObjectSet(TObjectId.eWire, TObjectId.eSignalHarness, TObjectId.eHarnessLine);
            }
            else
            {
                polylineSet = SchDataConsts.PolylineObjectSet;
            }

            // Hotspot arrays are indexed from 1 up to and including their count, while the object
            // lists they return are indexed from 0.
            var objectHotspotArray = context.HotSpotArrayFactory.CreateHotSpotArray();
            objectHotspotArray.AddObjectHotSpots(mainObject);
            var documentHotspotArray = context.HotSpotArrayFactory.HotSpotArray_WholeDocument();

            // Four passes compare the main object's hotspots and hotspot lines with the whole
            // document's: point equals point, object point lies on a document line, document point
            // lies on an object line, and lines touch. Each match feeds that document entry's
            // objects to AddHotspotObjects.
            for (int i = 1, iEnd = objectHotspotArray.GetState_Count(); i <= iEnd; i++)
            {
                for (int k = 1, kEnd = documentHotspotArray.GetState_Count(); k <= kEnd; k++)
                {
                    if (GeometryUtils.LocationsEqual(objectHotspotArray.GetState_HotSpot(i), documentHotspotArray.GetState_HotSpot(k)))
                    {
                        AddHotspotObjects(documentHotspotArray.GetState_HotSpotObjects(k));
                    }
                }
            }

            for (int i = 1, iEnd = objectHotspotArray.GetState_Count(); i <= iEnd; i++)
            {
                for (int k = 1, kEnd = documentHotspotArray.GetState_LineCount(); k <= kEnd; k++)
                {
                    if (LocationOnHotspotLine(documentHotspotArray.GetState_HotSpotLine(k), objectHotspotArray.GetState_HotSpot(i)))
                    {
                        AddHotspotObjects(documentHotspotArray.GetState_HotSpotLineObjects(k));
                    }
                }
            }

            for (int i = 1, iEnd = objectHotspotArray.GetState_LineCount(); i <= iEnd; i++)
            {
                for (int k = 1, kEnd = documentHotspotArray.GetState_Count(); k <= kEnd; k++)
                {
                    if (LocationOnHotspotLine(objectHotspotArray.GetState_HotSpotLine(i), documentHotspotArray.GetState_HotSpot(k)))
                    {
                        AddHotspotObjects(documentHotspotArray.GetState_HotSpotObjects(k));
                    }
                }
            }

            for (int i = 1, iEnd = objectHotspotArray.GetState_LineCount(); i <= iEnd; i++)
            {
                for (int k = 1, kEnd = documentHotspotArray.GetState_LineCount(); k <= kEnd; k++)
                {
                    if (GeometryUtils.LinesTouch(objectHotspotArray.GetState_HotSpotLine(i).Location1, objectHotspotArray.GetState_HotSpotLine(i).Location2,
                        documentHotspotArray.GetState_HotSpotLine(k).Location1, documentHotspotArray.GetState_HotSpotLine(k).Location2))
                    {
                        AddHotspotObjects(documentHotspotArray.GetState_HotSpotLineObjects(k));
                    }
                }
            }
        }

        /// <summary>
        /// If the main object is a polyline suitable for optimisation, converts it into segments. Then goes on to
        /// gather and convert the document polylines connected to the main object.
        /// </summary>
        private void GatherAndConvertPolylinesToOptimize()
        {
            // Without a target document nothing is gathered, and the later steps work on the lists
            // as they stand.
            if (targetDocument == null)
                return;

            // The main object is converted first when it is an optimizable polyline, and it always
            // goes to the edited lists.
            if (mainObject is IBasicPolyline polyline && polyline.IsSuitableForOptimization())
            {
                ConvertPolylineIntoSegments(polyline);
            }

            GatherAndConvertDocumentPolylinesToOptimize();
        }

        /// <summary>
        /// If break polylines preference is set, then break polylines meeting components, harness splices, harness connectors etc
        /// </summary>
        private void BreakPolylinesIfNecessary()
        {
            if (!context.Preferences.Get_ComponentsCutWires())
                return;

            if (mainObject is ISchComponent || mainObject is ISchHarnessSplice || mainObject is ISchHarnessLayoutConnectionPoint)
            {
                // Only containedSegments are cut, so the edited segments are not broken by the
                // object.
                ObjectDragger.OptimizePolyline.BreakPolylinesWithObject(containedSegments, mainObject);
            }
            else if (mainObject.GetState_ObjectId() == TObjectId.eSheet)
            {
                var eligibleObjects = new TObjectSet(TObjectId.eSchComponent, TObjectId.eHarnessSplice, TObjectId.eHarnessLayoutConnectionPoint);

                foreach (var graphicalObject in SchIterator.GetObjects<IGraphicalObject>(mainObject, TLookupDepth.eLookupFirstLevel, eligibleObjects))
                {
                    ObjectDragger.OptimizePolyline.BreakPolylinesWithObject(containedSegments, graphicalObject);
                }
            }
        }


        /// <summary>
        /// Take each polyline in the list of edited objects and merges it towards the head of the list, if possible.
        /// Merges polylines in the list with polylines in the document (containedPolylines) if possible.
        /// </summary>
        private void MergeCoLinearPolylines()
        {
            ObjectDragger.OptimizePolyline.MergeCollinearPolylinesInList(editedSegments);
            ObjectDragger.OptimizePolyline.MergeCollinearPolylinesInList(containedSegments);

            ObjectDragger.OptimizePolyline.MergeCollinearPolylinesInTwoLists(editedSegments, containedSegments);
        }


        /// <summary>
        /// Merges connected segments within the edited and contained segment lists, then merges the edited
        /// segments with the contained segments.
        /// </summary>
        private void MergeConnectedPolylines()
        {
            // Connected merging needs the target document's data as an IUniversalDocument. Without
            // it this step is skipped, although the collinear merge has already run.
            var document = targetDocument?.ServerDocument().GetIData() as IUniversalDocument;
            if (document == null)
                return;

            ObjectDragger.OptimizePolyline.MergeConnectedPolylinesInList(document, editedSegments);
            ObjectDragger.OptimizePolyline.MergeConnectedPolylinesInList(document, containedSegments);

            ObjectDragger.OptimizePolyline.MergeConnectedPolylinesInTwoLists(document, editedSegments, containedSegments);
            // A further pass over editedSegments follows the two-list merge.
            ObjectDragger.OptimizePolyline.MergeConnectedPolylinesInList(document, editedSegments);
        }


        private void UpdateOldPolylinesOrRegisterNewPolylines()
        {
            // Markers are cleared first so that a general field value left from earlier cannot
            // read as UnchangedMarker. They are cleared again at the end so the field does not
            // keep the marker afterwards.
            ResetMarkers(editedSegments);
            ResetMarkers(editedPolylines);
            ResetMarkers(containedSegments);
            ResetMarkers(containedPolylines);

            // At this point the list of 'old' polylines is stored in containedPolylines and the
            // list of 'new' segments is stored in containedSegments.

            // Match each 'new' polyline which has the same set of vertices with the old polyline and set the state
            // of the matching pair to unchanged.
            foreach (var polyline in containedPolylines)
            {
                foreach (var segment in containedSegments)
                {
                    // Every pair with matching vertices is marked, so one old polyline can be kept
                    // for several new segments. For example, an old wire (0,0)-(10,0) and a new
                    // segment (0,0)-(10,0) both get UnchangedMarker: the old one stays registered
                    // and the new one is not registered.
                    if (polyline != null && segment != null && polyline.VerticesMatch(segment))
                    {
                        polyline.SetState_GeneralField(UnchangedMarker);
                        segment.SetState_GeneralField(UnchangedMarker);
                    }
                }
            }

            // All the 'old' polylines that have changed are unregistered, since we have a list of segments which
            // are equivalent.
            foreach (var polyline in containedPolylines)
            {
                if (polyline != null && polyline.GetState_GeneralField() != UnchangedMarker)
                {
                    targetDocument.I_UnRegisterFromDocument(polyline);
                }
            }

            // Register all the changed 'new' segments in containedSegments, giving them a unique id if necessary.
            foreach (var newPolylineSegment in containedSegments)
            {
                // A segment whose vertices all coincide is dropped rather than registered.
                if (newPolylineSegment != null && newPolylineSegment.GetState_GeneralField() != UnchangedMarker
                    && !PolylineIsRedundant(newPolylineSegment))
                {
                    // A segment may still carry the id of the polyline it was cut from. If that id
                    // is taken, a new one is made. For a harness line or wire, designator, comment
                    // and parameter positions are then reset, and the designator only for a new id.
                    var hasUniqueId = targetDocument.IsIDUnique(newPolylineSegment.GetState_UniqueId(), newPolylineSegment);
                    if (!hasUniqueId)
                    {
                        newPolylineSegment.SetState_UniqueId(targetDocument.GenerateUniqueID());
                    }

                    targetDocument.I_RegisterInDocument(newPolylineSegment);

                    ObjectDragger.OptimizePolyline.ResetHarnessLineParameters(newPolylineSegment, !hasUniqueId);
                }
            }

            // Edited segments go through the clipboard path for a sheet main object and through
            // the normal path otherwise.
            if (mainObject.GetState_ObjectId() == TObjectId.eSheet)
            {
                RegisterNewPolylinesForClipboard();
            }
            else
            {
                RegisterNewPolylines();
            }

            ResetMarkers(editedSegments);
            ResetMarkers(editedPolylines);
            ResetMarkers(containedSegments);
            ResetMarkers(containedPolylines);
        }

        /// <summary>
        /// Called by every Begin, Stop and Aborted handler, so each edit starts with empty lists
        /// and with no target document or main object.
        /// </summary>
        private void ClearAndResetAll()
        {
            editedSegments.Clear();
            editedPolylines.Clear();
            containedSegments.Clear();
            containedPolylines.Clear();
            targetDocument = null;
            mainObject = null;
        }

        private void RegisterNewPolylinesForClipboard()
        {
            // Originals that one of their segments has already restored.
            var registeredPolylines = new HashSet<IBasicPolyline>();
            // Starts from every non-null original. An original still in this set at the end had no
            // surviving segment.
            var segmentsOriginalSet = editedPolylines.Where(i => i != null).ToHashSet();
            editedPolylines.Clear();

            for (int i = 0, iEnd = editedSegments.Count; i < iEnd; i++)
            {
                var editedSegment = editedSegments[i];
                if (editedSegment != null && !PolylineIsRedundant(editedSegment))
                {
                    // The first surviving segment of an original takes its place through
                    // RestoreOriginal, and later segments from the same original are added to that
                    // original's container. For example, wire W cut into S1 and S2 restores W from
                    // S1 and adds S2 beside it.
                    if (editedSegment.GetState_Original() != null)
                    {
                        var editedSegmentOriginal = (IBasicPolyline)editedSegment.GetState_Original();
                        segmentsOriginalSet.Remove(editedSegmentOriginal);
                        if (registeredPolylines.Contains(editedSegmentOriginal))
                        {
                            editedSegment.GetState_Original().GetState_Container().AddContainedObject(editedSegment);
                        }
                        else
                        {
                            editedSegment.RestoreOriginal();
                            registeredPolylines.Add(editedSegmentOriginal);
                        }
                    }

                    // Handled slots are set to null, while redundant segments keep their slots.
                    editedSegments[i] = null;
                }
            }

            editedSegments.Pack();
            // The cast throws InvalidCastException if the sheet main object does not implement
            // IClipBoardContainer.
            var isSnapshot = ((IClipBoardContainer)mainObject).IsSnapShot();

            // Each leftover original is removed from the sheet. In a snapshot, that object's own
            // original is also unregistered from the target document.
            foreach (var segment in segmentsOriginalSet.OfType<IGraphicalObject>())
            {
                mainObject.RemoveContainedObject(segment);
                if (isSnapshot)
                {
                    targetDocument.I_UnRegisterFromDocument(segment.GetState_Original());
                }
            }
        }

        /// <summary>
        /// Goes through each segment in the segments list, removing those redundant. Registers
        /// the remaining segments to the target document
        /// </summary>
        private void RegisterNewPolylines()
        {
            // An empty list needs no work, and without this check the index below would be -1.
            if (editedSegments.Count == 0)
                return;

            // The last edited segment takes over its original polyline through RestoreOriginal and
            // is not registered as new. For example, edited segments [A, B, C] leave C restoring
            // the original, while A and B, unless redundant, are registered with unique ids.
            IBasicPolyline segment = editedSegments[editedSegments.Count - 1];

            if (segment != null)
            {
                segment.RestoreOriginal();
                editedSegments[editedSegments.Count - 1] = null;
            }

            for (var i = 0; i <= editedSegments.Count - 2; i++)
            {
                segment = editedSegments[i];

                if (segment != null && !PolylineIsRedundant(segment))
                {
                    // The segment keeps its current id unless another object already uses it.
                    if (!targetDocument.IsIDUnique(segment.GetState_UniqueId(), segment))
                    {
                        segment.SetState_UniqueId(targetDocument.GenerateUniqueID());
                    }

                    targetDocument.I_RegisterInDocument(segment);
                }
            }

            editedSegments.Pack();
        }

        private bool PerformSpatialAnalysis(ISchDocument document)
        {
            // Returns false, which makes callers stop, when the document has no server document,
            // the workspace has no focused project, or the project has no scrap document for the
            // file name.
            if (document?.ServerDocumentBasic() == null || context.Workspace?.DM_FocusedProject() == null)
                return false;

            var project = context.Workspace.DM_FocusedProject();
            var documentFileName = document.ServerDocumentBasic().GetFileName();
            var scrapDocument = project.DM_GetScrapDocument(documentFileName);
            if (scrapDocument == null)
                return false;

            // Updates to the selected objects are batched during analysis. EndUpdate sits in
            // finally so the batch is closed even if the analysis throws.
            document.GetState_SelectedObjects().BeginUpdate();
            try
            {
                scrapDocument.DM_SpatialAnalysis(true, false, false);
            }
            finally
            {
                document.GetState_SelectedObjects().EndUpdate();
            }

            return true;
        }

        public override bool CanHandleNotification(IAssistantNotification notification)
        {
            // Only edit-object notifications are claimed by this assistant.
            return notification is IEditObjectNotification;
        }


        protected override void Handle_InteractivePlacementBegin(IAssistantNotification notification)
        {
            ClearAndResetAll();

            if (!(notification is IEditObjectNotification editNotification))
                return;

            // The target document is the owner of the object being placed. A non-edit notification
            // leaves it null, so the success handler skips optimization.
            targetDocument = editNotification.GetState_GraphicalObject().GetOwnerDocumentExt();
        }

        protected override void Handle_InteractivePlacementStop(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        /// <summary>
        /// The below methods are run regardless as to whether a placement has succeeded or not. So the notification
        /// sent in is not necessarily one that implements the IEditObjectNotification interface.
        /// </summary>
        /// <param name="notification"></param>
        protected override void Handle_InteractivePlacementSuccess(IAssistantNotification notification)
        {
            // Optimization needs the preference, a target document from the begin step, and an
            // edit notification that carries an object.
            if (!context.Preferences.Get_OptimizePolylines() || targetDocument == null ||
                !(notification is IEditObjectNotification editNotification))
                return;

            mainObject = editNotification.GetState_GraphicalObject();
            if (mainObject == null)
                return;

            PerformWireOptimization();
        }

        protected override void Handle_InteractivePlacementAborted(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        protected override void Handle_EditPropertyBegin(IAssistantNotification notification)
        {
            ClearAndResetAll();

            if (!(notification is IEditObjectNotification editNotification))
                return;

            targetDocument = editNotification.GetState_GraphicalObject().GetOwnerDocumentExt();
        }

        protected override void Handle_EditPropertySuccess(IAssistantNotification notification)
        {
            if (!(notification is IEditObjectNotification editNotification))
                return;

            mainObject = editNotification.GetState_GraphicalObject();
            if (mainObject == null)
                return;

            // A plain ePolyline main object only has its redundant vertices cleared and skips wire
            // optimization, even when the preference is off.
            if (mainObject.GetState_ObjectId() == TObjectId.ePolyline)
            {
                // An object with that id that is not an IPolyline falls through to the normal
                // path.
                if (mainObject is IPolyline polyLine)
                {
                    ObjectDragger.OptimizePolyline.ClearRedundantPolyVertices(polyLine);
                    return;
                }
            }

            if (context.Preferences.Get_OptimizePolylines() && targetDocument != null)
            {
                PerformWireOptimization();
            }
        }

        protected override void Handle_EditPropertyAborted(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        protected override void Handle_EditPropertyStop(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        protected override void Handle_EditLocationBegin(IAssistantNotification notification)
        {
            ClearAndResetAll();

            if (!(notification is IEditObjectNotification editNotification))
                return;

            targetDocument = editNotification.GetState_GraphicalObject().GetOwnerDocumentExt();
        }

        protected override void Handle_EditLocationSuccess(IAssistantNotification notification)
        {
            if (!context.Preferences.Get_OptimizePolylines() || targetDocument == null ||
                !(notification is IEditObjectNotification editNotification))
                return;

            mainObject = editNotification.GetState_GraphicalObject();
            if (mainObject == null)
                return;

            // A moved sheet takes the clipboard path, and every other object takes the general
            // one.
            if (mainObject.GetState_ObjectId() == TObjectId.eSheet)
            {
                PerformWireOptimizationForClipboard();
                return;
            }
            PerformWireOptimization();
        }

        protected override void Handle_EditLocationAborted(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        protected override void Handle_EditLocationStop(IAssistantNotification notification)
        {
            ClearAndResetAll();
        }

        private static bool LocationOnHotspotLine(THotSpotLine hotspotLine, TLocation location)
        {
            // A line whose ends share an X is tested as vertical, and any other line as
            // horizontal. The range checks expect Location1 to hold the smaller coordinate; with
            // the ends reversed, no point matches. For example, line (10,0)-(10,50) contains
            // (10,20) but not (10,60) or (12,20).
            if (hotspotLine.Location1.X == hotspotLine.Location2.X)
            {
                return hotspotLine.Location1.X == location.X && hotspotLine.Location1.Y <= location.Y &&
                    hotspotLine.Location2.Y >= location.Y;
            }

            return hotspotLine.Location1.Y == location.Y && hotspotLine.Location1.X <= location.X &&
                hotspotLine.Location2.X >= location.X;
        }

        private static void ResetMarkers(List<IBasicPolyline> list) 
        {
            foreach (var line in list)
            {
               // Null slots left by earlier steps are skipped.
               if (line != null) 
               {
                   line.SetState_GeneralField(UnknownMarker);
                   line.SynchronizeLocationCountToInner();
               }
            }
        }

        /// <summary>
        /// If all locations in the polyline are exactly the same, the polyline doesn't need to be stored in the document
        /// </summary>
        /// <param name="polyline"></param>
        /// <returns></returns>
        private static bool PolylineIsRedundant(IBasicPolyline polyline)
        {
            // Vertices are indexed from 1, and each is compared with the next. A polyline with
            // zero or one vertex skips the loop and counts as redundant. For example,
            // (5,5),(5,5),(5,5) is redundant, but (5,5),(5,6) is not.
            for (int i = 1, iEnd = polyline.GetState_VerticesCount(); i < iEnd; i++)
            {
                if (!GeometryUtils.LocationsEqual(polyline.GetState_Vertex(i), polyline.GetState_Vertex(i + 1)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Finds wire and bus junction points for a sheet from a fixed list of objects and adds
        /// them to the sheet's connection arrays.
        /// </summary>
        private class AutoJunctionFinder
        {
            private readonly ISheet sheet;
            private readonly IHotSpotArrayFactory hotSpotArrayFactory;
            private readonly List<IBasicContainer> graphicalObjects = new List<IBasicContainer>();

            public AutoJunctionFinder(ISheet sheet, ISafeInterfaceList graphicalObjectsList, IHotSpotArrayFactory hotSpotArrayFactory)
            {
                this.sheet = sheet;
                this.hotSpotArrayFactory = hotSpotArrayFactory ?? throw new ArgumentNullException(nameof(hotSpotArrayFactory));

                for (int i = 0, iEnd = graphicalObjectsList.GetCount_ISafeInterfaceList(); i < iEnd; i++)
                {
                    // Only the given objects that are IBasicContainer are kept, and all others are
                    // ignored.
                    if (graphicalObjectsList.Get_ISafeInterfaceList(i) is IBasicContainer graphicalObject)
                    {
                        graphicalObjects.Add(graphicalObject);
                    }
                }
            }


            private void AddConnectionsByObjectId(TObjectId objectId, IConnectionsArray connectionsArray)
            {
                // The vertex pass covers all matching wires before the junction pass starts,
                // because the junction pass looks for already-added connection locations that lie
                // inside each wire segment.
                foreach (var graphicalObject in graphicalObjects)
                {
                    if (graphicalObject is IWire wire && wire.GetState_ObjectId() == objectId)
                    {
                        AddWireVerticesToConnectionsArray(wire, connectionsArray);
                    }
                }

                foreach (var graphicalObject in graphicalObjects)
                {
                    if (graphicalObject is IWire wire && wire.GetState_ObjectId() == objectId)
                    {
                        AddWireJunctionsToConnectionsArray(wire, connectionsArray);
                    }
                }
            }

            private void AddWireJunctionsToConnectionsArray(IWire wire, IConnectionsArray connectionsArray)
            {
                var verticesCount = wire.GetState_VerticesCount();
                if (verticesCount < 2)
                    return;

                for (int i = 1; i < verticesCount; i++)
                {
                    var l1 = wire.GetState_Vertex(i);
                    var l2 = wire.GetState_Vertex(i + 1);

                    // jEnd is read once, so connections added inside this loop are not tested
                    // again for the same segment. A connection at either end of the segment is
                    // skipped, while one inside it is added twice, like an interior vertex.
                    for (int j = 0, jEnd = connectionsArray.GetState_ConnectionsCount(); j < jEnd; j++)
                    {
                        var connectionLocation = connectionsArray.GetState_Connection(j).GetState_Location();
                        if (!GeometryUtils.LocationsEqual(connectionLocation, l1) &&
                            !GeometryUtils.LocationsEqual(connectionLocation, l2) &&
                            GeometryUtils.HitLineSegment(connectionLocation, l1, l2, 2, 0))
                        {
                            connectionsArray.AddConnection(connectionLocation);
                            connectionsArray.AddConnection(connectionLocation);
                        }
                    }
                }
            }

            private void AddWirePointsAsJunctionsByObjectId(TObjectId objectId, IConnectionsArray connectionsArray)
            {
                // Connections are built in a temporary array so that only locations whose object
                // count exceeds 2 reach the sheet's array, each added three times.
                var tempConnectionsArray = hotSpotArrayFactory.CreateConnectionsArray(sheet);
                AddConnectionsByObjectId(objectId, tempConnectionsArray);

                for (int i = 0, iEnd = tempConnectionsArray.GetState_ConnectionsCount(); i < iEnd; i++)
                {
                    var connection = tempConnectionsArray.GetState_Connection(i);
                    // Count of 3 or more means a real junction: one wire end counts once and a
                    // point on a wire's body counts twice, so two wire ends meeting in line at a
                    // point give only 2.
                    if (connection.GetState_ObjectsCount() > 2) //wire is one object, counting as two if a connection is on it -two wires connected "in line"
                    {
                        var location = connection.GetState_Location();
                        connectionsArray.AddConnection(location);
                        connectionsArray.AddConnection(location);
                        connectionsArray.AddConnection(location);
                    }
                }
            }

            private void AddWireVerticesToConnectionsArray(IWire wire, IConnectionsArray connectionsArray)
            {
                var verticesCount = wire.GetState_VerticesCount();
                if (verticesCount < 2)
                    return;

                // Wire ends are added once and interior vertices twice. For example, a wire
                // (0,0),(10,0),(10,10) adds (0,0) and (10,10) once each and (10,0) twice.
                connectionsArray.AddConnection(wire.GetState_Vertex(1));
                connectionsArray.AddConnection(wire.GetState_Vertex(verticesCount));

                for (int i = 2; i < verticesCount; i++)
                {
                    var location = wire.GetState_Vertex(i);
                    connectionsArray.AddConnection(location);
                    connectionsArray.AddConnection(location);
                }
            }

            public void AddWireJunctionsToSheetConnections()
            {
                // Wires and buses are handled separately, each feeding its own sheet connections
                // array.
                AddWirePointsAsJunctionsByObjectId(TObjectId.eWire, sheet.GetState_WireConnections());
                AddWirePointsAsJunctionsByObjectId(TObjectId.eBus, sheet.GetState_BusConnections());
            }
        }
    }
}
