/*
 * Carries out one highlight session on a schematic server document. HL_Begin resets the chosen
 * methods, registered objects, source object and highlighted net, then strips existing connection
 * lines, re-enables the document and marks the server as being in a highlight. Callers then add
 * methods and register objects; registration drops duplicates and remembers the first net item or
 * part as the source for graph lines. HL_Perform applies the chosen methods in the fixed order
 * mask, zoom, select, graph, dim. HL_End runs HL_Perform, then clears the in-highlight mark,
 * forces a full view update and resets the zoom area.
 */
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using rt_basic;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    /// <summary>
    /// Document is expected to be a HighlightedDocument for SchDocument and the mask and select
    /// clearers, and an ISCH_DocumentInterface for every step that touches the data; where that
    /// type test fails, those steps return silently.
    /// </summary>
    public abstract class HighlighterBase : IHighlighter
    {
        public abstract void HL_Register_Bus(IBus bus);
        public abstract void HL_Register_NetItem(INetItem netItem);
        public abstract void HL_Register_Area(TRect anArea);
        public abstract void HL_UnRegister_Object(IDMObject anObject);
        public abstract void HL_UnRegister_AllObjects();
        public abstract IDMObject HL_Objects(int anIndex);
        public abstract IDMObject HL_GetLinkedObject(IDMObject dmObject);
        public abstract bool HL_ChooseObjectGraphically(ref IDMObject dmObject);
        protected abstract IDMObject GetState_HitDMObject(IGraphicalObject graphicalObject, bool getNetsForWires, bool askUser);
        /// <summary>
        /// Maps one registered data-model object to its graphical objects in the schematic; entries
        /// may be null, and every caller skips them.
        /// </summary>
        protected abstract List<IGraphicalObject> GetGraphicalObject(ISCH_DocumentInterface schServerDocument, IDMObject dmObject);

        /// <summary>
        // Schematic server document
        /// </summary>
        protected IHighlightedDocument Document { get; }

        /// <summary>
        // Schematic I-data document
        /// </summary>
        protected ISchDocument SchDocument => ((HighlightedDocument)Document).GetIData();

        /// <summary>
        /// Set of highlight methods
        /// </summary>
        protected HashSet<THighlightMethod> HighlightMethods { get; }

        /// <summary>
        /// Objects to highlight
        /// </summary>
        protected List<IDMObject> ObjectList { get; }

        /// <summary>
        /// The DM object based on which an applicable connection line will be search
        /// </summary>
        protected IDMObject SourceDMObject { get; set; }

        /// <summary>
        /// Area which the zoom will apply to
        /// </summary>
        protected TCoordRect Area { get; set; }

        /// <summary>
        /// The net needs to be highlighted
        /// </summary>
        protected INet HighlightedNet { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        protected HighlighterBase(IHighlightedDocument document)
        {
            Document = document;
            HighlightMethods = new HashSet<THighlightMethod>();
            ObjectList = new List<IDMObject>();
            // Area starts at the DefaultMaxMinRect sentinel; Highlight_Zoom compares against that
            // value to tell whether any bounds were added.
            Area = RtSchematicExt.DefaultMaxMinRect;
        }

        /// <summary>
        /// Must be called before registering objects for a new highlight; without it, objects,
        /// methods and the source object from the previous session stay in effect.
        /// </summary>
        public void HL_Begin()
        {
            HighlightMethods.Clear();
            ObjectList.Clear();
            SourceDMObject = null;
            HighlightedNet = null;
            HighlightInitialize();
        }

        public bool HL_HighlightMethod_IsApplicable(THighlightMethod highlightMethod)
        {
            return HighlightMethods.Contains(highlightMethod);
        }

        private void HighlightInitialize()
        {
            // Without a schematic server document nothing below runs, including the Area reset.
            if(!(Document is ISCH_DocumentInterface schServerDocument)) return;

            Area = RtSchematicExt.DefaultMaxMinRect;

            // Removes every connection line in the document, which includes the lines
            // Highlight_Graph created earlier, so a new graph does not add to the previous one.
            var connectionLines = schServerDocument.GetIData().GetAllObjectsOfKind(TObjectId.eConnectionLine);
            schServerDocument.GetIData().UnregisterAllObjectsOfKind(connectionLines, TObjectId.eConnectionLine);
            schServerDocument.GetIData().SetState_Disabled(false);
            // The in-highlight flag is raised only when the server module implements
            // ISCHServerInterface; Highlight_Finalize lowers it again.
            if (Document.GetServerModule() is ISCHServerInterface serverInterface)
            {
                serverInterface.SetState_InHighlightDocument(true);
            }
        }

        public void HL_End()
        {
            // Perform runs first, so all chosen effects are applied before the flag is cleared and
            // the view is fully updated.
            HL_Perform();
            Highlight_Finalize();
        }

        public void HL_SetHighlightedNet(INet net)
        {
            HighlightedNet = net;
        }

        public INet HL_GetHighlightedNet()
        {
            return HighlightedNet;
        }

        /// <summary>
        /// Applies each chosen method once per call, in this fixed order regardless of the order in
        /// which they were added; methods not in the set are skipped.
        /// </summary>
        public void HL_Perform()
        {
            if(HighlightMethods.Contains(THighlightMethod.eHighlight_Mask))
               Highlight_Mask();

            if(HighlightMethods.Contains(THighlightMethod.eHighlight_Zoom))
                Highlight_Zoom();

            if(HighlightMethods.Contains(THighlightMethod.eHighlight_Select))
                Highlight_Select();

            if (HighlightMethods.Contains(THighlightMethod.eHighlight_Graph))
                Highlight_Graph();

            if (HighlightMethods.Contains(THighlightMethod.eHighlight_Dim))
                Highlight_Dim();
        }

        private void Highlight_Finalize()
        {
            // If the server module lacks ISCHServerInterface, finalizing does nothing: no view
            // update, and Area is not reset.
            if(!(Document.GetServerModule() is ISCHServerInterface serverInterface)) return;

            serverInterface.SetState_InHighlightDocument(false);
            if (Document is ISCH_DocumentInterface schServerDocument)
            {
                schServerDocument.GetIData().GetState_ViewNotifier().Notify_FullUpdate();
            }
            // Resetting Area lets the next session's zoom start from the sentinel again.
            Area = RtSchematicExt.DefaultMaxMinRect;
        }

        public void HL_HighlightMethod_Add(THighlightMethod highlightMethod)
        {
            HighlightMethods.Add(highlightMethod);
        }

        public void HL_HighlightMethod_Remove(THighlightMethod highlightMethod)
        {
            HighlightMethods.Remove(highlightMethod);
        }

        /// <summary>
        /// Undoes one effect immediately without touching HighlightMethods, so a method still in
        /// the set is reapplied by the next HL_Perform; values other than the five handled ones are
        /// ignored.
        /// </summary>
        public void HL_HighlightMethod_Clear(THighlightMethod highlightMethod)
        {
            switch (highlightMethod)
            {
                case THighlightMethod.eHighlight_Mask:
                    Highlight_ClearMask();
                    break;
                case THighlightMethod.eHighlight_Zoom:
                    Highlight_ClearZoom();
                    break;
                case THighlightMethod.eHighlight_Select:
                    Highlight_ClearSelect();
                    break;
                case THighlightMethod.eHighlight_Graph:
                    Highlight_ClearGraph();
                    break;
                case THighlightMethod.eHighlight_Dim:
                    Highlight_ClearDim();
                    break;
            }
        }

        public void HL_Register_DMObject(IDMObject anObject)
        {
            AddDMObject(anObject);
        }

        public void HL_Register_Net(INet net)
        {
            AddDMObject(net);
        }

        public void HL_Register_Component(IComponent component)
        {
            AddDMObject(component);
        }

        public void HL_Register_Part(IPart part)
        {
            // Parts owned by another document are dropped silently; the owner's full path is
            // compared with this document's file name ignoring case, so both must be written in
            // the same form to match.
            if(string.Equals(part.DM_OwnerDocumentFullPath(), Document.GetFileName(), System.StringComparison.OrdinalIgnoreCase))
                AddDMObject(part);
        }

        /// <summary>
        /// All registration methods here go through this. Duplicates, by List.Contains equality,
        /// are ignored, so each object is kept once in first-registration order. The first object
        /// that is an INetItem or an IPart becomes SourceDMObject and stays until HL_Begin; for
        /// example, if A (neither kind), B (an IPart) and C (an INetItem) are registered in that
        /// order, B is the source and A and C each get a graph line from it.
        /// </summary>
        protected void AddDMObject(IDMObject dmObject)
        {
            if (ObjectList.Contains(dmObject)) return;

            ObjectList.Add(dmObject);
            if (SourceDMObject == null)
            {
                if (dmObject is INetItem || dmObject is IPart)
                {
                    SourceDMObject = dmObject;
                }
            }
        }

        /// <summary>
        /// Returns the number of objects registered for highlighting.
        /// </summary>
        /// <returns>Count of objects in the list.</returns>
        public int HL_ObjectCount()
        {
            return ObjectList.Count;
        }

        /// <summary>
        /// Cross-probe choosing reuses the subclass's graphical choice unchanged.
        /// </summary>
        public bool HL_XProbeChooseObject(ref IDMObject dmObject)
        {
            return HL_ChooseObjectGraphically(ref dmObject);
        }

        /// <summary>
        /// Returns null when neither the given nor a resolved workspace exists; otherwise it
        /// returns a wrapper whose Value may still be null when no project is focused, which
        /// CorrectWithNavigationZoomPrecision checks.
        /// </summary>
        protected static ComWrapper<IProject> GetFocusedProject(IWorkspace defaultWorkspace = null)
        {
            var workspace = defaultWorkspace ?? IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null) return null;
            return new ComWrapper<IProject>(workspace.DM_FocusedProject());
        }

        #region Highlight Methods

        // Highlight methods

        /// <summary>
        /// In the underlying document, all of the highlighted objects should be masked out
        /// </summary>
        private void Highlight_Mask()
        {
            // Runs only for a schematic server document whose path resolves to a project;
            // otherwise masking is skipped.
            if (!GetProjectInstance(out var schServerDocument, out _))
                return;

            // Disables all objects first, then re-enables just the graphical objects of registered
            // objects, leaving only the highlighted items enabled.
            schServerDocument.GetIData().SetState_ObjectsDisableState(true);
            foreach (var dmObject in ObjectList)
            {
                GetGraphicalObject(schServerDocument, dmObject).ForEach(item =>
                {
                    item?.SetState_Disabled(false);
                });

            }
        }

        /// <summary>
        /// An area is calculated in Highlight_Zoom, and the view is zoomed to the boundings of this area
        /// </summary>
        private void Highlight_Zoom()
        {
            if (!GetProjectInstance(out var schServerDocument, out _))
                return;

            // Starts from Area and grows it to enclose the visible-children bounds of every
            // non-null graphical object of every registered object.
            var zoomRect = Area;
            // One calculator is reused; SetState_Object points it at each graphical object before
            // Calculate.
            var brAllVisibleChildren = new BrAllVisibleChildren(null);

            foreach (var dmObject in ObjectList)
            {
                foreach (var graphicalObject in GetGraphicalObject(schServerDocument, dmObject)
                    .Where(g => g != null))
                {
                    brAllVisibleChildren.SetState_Object(graphicalObject);
                    zoomRect = GeometryUtils.EnclosingRectangle(brAllVisibleChildren.Calculate(), zoomRect);
                }
            }

            // If the rectangle still equals the sentinel, no zoom is sent, so for example an empty
            // object list with an untouched Area leaves the view as it is.
            if (!GeometryUtils.RectangleEqualRectangle(zoomRect, RtSchematicExt.DefaultMaxMinRect))
            {
                // The rectangle is widened according to the workspace zoom precision before the
                // view zooms to it.
                CorrectWithNavigationZoomPrecision(schServerDocument.GetIData(), ref zoomRect);
                schServerDocument.GetIData().GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
            }
        }

        /// <summary>
        /// Select all highlighted objects
        /// </summary>
        private void Highlight_Select()
        {
            if (!GetProjectInstance(out var schServerDocument, out _))
                return;

            foreach (var dmObject in ObjectList)
            {
                GetGraphicalObject(schServerDocument, dmObject).ForEach(item =>
                {
                    // Only sets selection; earlier selections are not cleared here.
                    item?.SetState_Selection(true);
                });
            }
        }

        /// <summary>
        /// Create a connection line between all highlighted objects to indicate their relationship
        /// </summary>
        private void Highlight_Graph()
        {
            // Graph lines need a source; with no net item or part registered, no lines are drawn.
            if (SourceDMObject == null) return;

            foreach (var dmObject in ObjectList)
            {
                // One line is drawn per other registered object, running from the source to it.
                if (dmObject == SourceDMObject) continue;

                RegisterConnectionLine(dmObject);
            }
        }

        private void RegisterConnectionLine(IDMObject dmObject)
        {
            // Stops without drawing when the document is not a schematic server document or the
            // factory does not yield a connection line.
            if (!(Document is ISCH_DocumentInterface schServerDocument) ||
                !(ObjectsFactory.Instance.CreateObjectById(TObjectId.eConnectionLine,
                    default(TExtendedObjectId)) is IConnectionLine connectionLine))
            {
                return;
            }

            // The line is added to the document before it is configured; HighlightInitialize and
            // Highlight_ClearGraph later remove it along with every other connection line.
            schServerDocument.GetIData().AddContainedObject(connectionLine);

            // The start is the source's data-model location and the corner is the target's, so the
            // line spans the two objects.
            var sourceLocation = new TLocation { X = SourceDMObject.DM_LocationX(), Y = SourceDMObject.DM_LocationY() };
            var targetLocation = new TLocation { X = dmObject.DM_LocationX(), Y = dmObject.DM_LocationY() };
            connectionLine.SetState_Location(sourceLocation);
            connectionLine.SetState_Corner(targetLocation);
            // End markers depend on each object's kind; see GetConnectionType.
            connectionLine.SetState_ConnectionType_Start(GetConnectionType(SourceDMObject));
            connectionLine.SetState_ConnectionType_End(GetConnectionType(dmObject));

            // Net items and parts each get their own fixed colour; other targets keep the factory
            // default.
            if (dmObject is INetItem)
            {
                connectionLine.SetState_Color(0xFC2014);
            }
            else if (dmObject is IPart)
            {
                connectionLine.SetState_Color(0xC832);
            }

            connectionLine.SetState_DisplayString(string.Empty);
            // The inferred flag follows the target object, not the source.
            connectionLine.SetState_IsInferred(dmObject.DM_IsInferredObject());
        }

        /// <summary>
        /// Compares the kind string with the Consts name table: a hidden pin gets a circle, a sheet
        /// symbol or partition gets a dot, and everything else, including a visible pin, gets no
        /// marker.
        /// </summary>
        private static TConnectionNodeType GetConnectionType(IDMObject dmObject)
        {
            var dmObjectKind = dmObject.DM_ObjectKindString();
            if (dmObjectKind.Equals(Consts.cStringForObjectId[TObjectId.ePin]) &&
                dmObject is IPin pin && pin.DM_IsHidden())
            {
                return TConnectionNodeType.eCircle;
            }

            if (dmObjectKind.Equals(Consts.cStringForObjectId[TObjectId.eSheetSymbol]) ||
                dmObjectKind.Equals(Consts.cStringForObjectId[TObjectId.eSchPartition]))
            {
                return TConnectionNodeType.eDot;
            }

            return TConnectionNodeType.eNothing;
        }

        /// <summary>
        /// Grey out (dim) all of the non-highlighted objects
        /// </summary>
        private void Highlight_Dim()
        {
            if (!GetProjectInstance(out var schServerDocument, out _))
                return;

            // Dims the whole document, then undims the graphical objects of registered objects, so
            // only those stay undimmed.
            schServerDocument.GetIData().SetState_Dimmed(true);
            foreach (var dmObject in ObjectList)
            {
                GetGraphicalObject(schServerDocument, dmObject).ForEach(item =>
                {
                    item?.SetState_Dimmed(false);
                });
            }
        }

        /// <summary>
        /// Succeeds only when Document is a schematic server document and its name resolves to a
        /// project. The document out value is still set when the project lookup fails; callers only
        /// use it after a true result.
        /// </summary>
        private bool GetProjectInstance(out ISCH_DocumentInterface schServerDocument, out IProject project)
        {
            schServerDocument = null;
            project = null;

            if (!(Document is ISCH_DocumentInterface serverDoc)) return false;

            schServerDocument = serverDoc;
            project = schServerDocument.GetDocumentName().GetProjectByDocumentPath();
            return project != null;
        }

        /// <summary>
        /// Correct the given zoomRect with the navigation zoom precision of the workspace
        /// </summary>
        internal static void CorrectWithNavigationZoomPrecision(ISchDocument schDocument, ref TCoordRect zoomRect)
        {
            // Leaves the rectangle unchanged when no workspace is registered or no project is
            // focused; otherwise applies the workspace's navigation precision on a scale whose
            // maximum is 100.
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null) return;
            if (GetFocusedProject(workspace).Value == null) return;

            CorrectWithZoomPrecision(schDocument, workspace.DM_NavigationZoomPrecision(), 100, ref zoomRect);
        }

        /// <summary>
        /// Widen the given zoomRect by a margin derived from zoomPrecision / maxZoomPrecision
        /// </summary>
        /// <param name="zoomPrecision">The number from 0 to 100 provided by DM_NavigationZoomPrecision</param>
        /// <param name="maxZoomPrecision">The maximum zoom precision (100)</param>
        /// <param name="zoomRect">The zoom rectangle (highlight force area)</param>
        private static void CorrectWithZoomPrecision(ISchDocument schDocument, int zoomPrecision, int maxZoomPrecision,
            ref TCoordRect zoomRect)
        {
            // At full precision the rectangle is used exactly.
            if (zoomPrecision == maxZoomPrecision) return;

            // Worked example: precision 80 of 100 gives a fraction of 0.2; for a document 10000
            // wide and 8000 tall, the margins become 2000 and 1600.
            double zoomFraction = (maxZoomPrecision - zoomPrecision) / (double)maxZoomPrecision;
            var docRect = schDocument.GetState_OwnBoundingRectangle();

            double zoomMarginX = System.Math.Round(zoomFraction * (docRect.Right - docRect.Left));
            double zoomMarginY = System.Math.Round(zoomFraction * (docRect.Top - docRect.Bottom));

            var virtualRect = schDocument.GetGraphicalView().GetState_VirtualRect();

            // If the requested rectangle already lies inside the current virtual view and that
            // view is no larger than the margins (say 1500 by 1200 against 2000 by 1600), the
            // current view rectangle becomes the zoom target.
            if (GeometryUtils.RectEnclosedInRect(zoomRect, virtualRect.MyRectToCoordRect())
                && virtualRect.Width <= zoomMarginX && virtualRect.Height <= zoomMarginY)
            {
                zoomRect = virtualRect.MyRectToCoordRect();
                return;
            }

            // The X margin divided by ConstantBorderRatio widens left and right; the Y margin
            // divided by it widens top and bottom. Top grows and Bottom shrinks, matching the Top
            // minus Bottom height used above.
            int verticalMargin = (int)(zoomMarginX / RtSchematicExt.ConstantBorderRatio);
            int horizontalMargin = (int)(zoomMarginY / RtSchematicExt.ConstantBorderRatio);

            zoomRect.Top += horizontalMargin;
            zoomRect.Bottom -= horizontalMargin;
            zoomRect.Left -= verticalMargin;
            zoomRect.Right += verticalMargin;

            // The widened rectangle is then clipped to the document bounds, with the undivided
            // margins passed along.
            GeometryUtils.ClipZoomRectangleKeepInBoundary(ref zoomRect, docRect, (int)zoomMarginX, (int)zoomMarginY);
        }

        /// <summary>
        /// Remove all masking / filtering
        /// </summary>
        private void Highlight_ClearMask()
        {
            ((HighlightedDocument)Document).DoFilter(string.Empty, true, string.Empty);
        }

        /// <summary>
        /// Remove all zoom options and zoom back to document view
        /// </summary>
        private void Highlight_ClearZoom()
        {
            if (!TryGetSchDocument(out var schDocument)) return;

            // Zooms to the document's own bounding rectangle, replacing any highlight zoom.
            schDocument.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(schDocument);
        }

        /// <summary>
        /// Remove all selections
        /// </summary>
        private void Highlight_ClearSelect()
        {
            ((HighlightedDocument)Document).CreateObjectSelector(null).DeSelectAll(true);
        }

        /// <summary>
        /// Remove Graph Lines
        /// </summary>
        private void Highlight_ClearGraph()
        {
            if (!TryGetSchDocument(out var schDocument)) return;
            
            // Removes every connection line in the document, not only those from the last graph.
            var connectionLines = schDocument.GetAllObjectsOfKind(TObjectId.eConnectionLine);
            schDocument.UnregisterAllObjectsOfKind(connectionLines, TObjectId.eConnectionLine);
        }

        /// <summary>
        /// Clear all disabled (greyed out) objects
        /// </summary>
        private void Highlight_ClearDim()
        {
            if (!TryGetSchDocument(out var schDocument)) return;

            // Undims the document and then requests a full view update.
            schDocument.SetState_Dimmed(false);
            schDocument.GetState_ViewNotifier().Notify_FullUpdate();
        }

        private bool TryGetSchDocument(out ISchDocument schDocument)
        {
            // Null when Document is not a schematic server document, in which case the clear
            // methods return without action.
            schDocument = (Document as ISCH_DocumentInterface)?.GetIData();
            return schDocument!=null;
        }
        #endregion
    }
}
