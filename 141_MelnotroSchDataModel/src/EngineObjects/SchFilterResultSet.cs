/*
 * Applies a schematic filter expression to the objects of sheet and library documents and shows
 * the outcome by dimming, selecting and zooming. RefreshAffectedDocuments chooses documents
 * according to the document-scope preference. RefreshDocument then binds the expression engine to
 * each document and dispatches on the local window kind to a sheet or library walker. The
 * IsObjectFiltered and ApplyFilter overrides evaluate the expression for one object and display
 * the result. BeginRefreshDocument resets two zoom rectangles, ApplyFilter grows them and
 * EndRefreshDocument reads them, so for one document these steps run in that order. One instance
 * per local window kind is created lazily and shared through RetrieveFilterResultSet.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_ClientServerInterface;
using RT_Workspace;
using System.Linq;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using Utils = Melnotro.Sch.DataModel.EngineObjects.Utils;
using RtSchematicExt = Melnotro.Sch.DataModel.Utils.RtSchematicExt;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchFilterResultSet : FilterResultSet
    {
        /// <summary>
        /// The local window kind this set serves; IsDocumentInScope and RefreshDocument skip
        /// documents of any other kind.
        /// </summary>
        private readonly int localKind;
        /// <summary>
        /// Both rectangles start at the CDefaultMaxMinRect sentinel and grow as ApplyFilter
        /// encloses the bounds of matching objects. zoomRectangle leaves out hidden text and hidden
        /// pins, while allRectangle includes them.
        /// </summary>
        private Basic.TCoordRect zoomRectangle;
        private Basic.TCoordRect allRectangle;
        protected int LocalKind => localKind; // Placed here to simplify the porting of the SchRuleLibrary
        /// <summary>
        /// Six shared instances, one per local window kind, all built together on the first
        /// RetrieveFilterResultSet call.
        /// </summary>
        private static readonly FilterResultSet[] resultSetArray = new FilterResultSet[6];
        private static bool arrayInitialized;

        #region Private Methods
        private void RefreshSheetDocument(IServerDocument document, bool doApplyFilter)
        {
            if (document is not ISCH_DocumentInterface schDocument)
                return;

            // Initialize root document.
            if (doApplyFilter)
                BeginRefreshDocument(schDocument);

            // Only first-level spatial objects of the sheet are visited, and inaccessible objects
            // are skipped unless they are parameters.
            foreach (var schObject in SchIterator
                         .GetObjects<IBasicContainer>((IBasicContainer)schDocument.GetData(), TLookupDepth.eLookupFirstLevel,
                             RtSchematicExt.SpatialObjectsSet))
            {
                if (schObject.GetState_IsAccessible() ||
                    schObject.GetState_ObjectId() == Rt_Schematic.TObjectId.eParameter)
                {
                    FilterObject(schObject, doApplyFilter);
                }

                // An abort stops the walk after the current object, but EndRefreshDocument below
                // still runs, so the selection batch opened by BeginRefreshDocument is closed.
                if (Aborted)
                    break;
            }

            if (doApplyFilter)
                EndRefreshDocument(schDocument);
        }

        private void RefreshLibraryDocument(IServerDocument document, bool doApplyFilter)
        {
            if (document is not ISCH_DocumentInterface schDocument)
                return;

            SchDataIterator iterator;
            // When the preference is lsCurrentComponnet, the walk uses a library iterator over the
            // document's library with SetGatherCurrentLast(true). Any other scope walks only the
            // current component's container.
            if (IoCProvider.Resolve<IPreferences>().Get_LibraryScope() == rt_basic.TLibraryScope.lsCurrentComponnet)
            {
                iterator = new SchDataLibraryIterator(schDocument.GetISchLibrary());
                ((SchDataLibraryIterator)iterator).SetGatherCurrentLast(true);
            }
            else
            {
                iterator = new SchDataIterator((Rt_Schematic.ISch_BasicContainer)schDocument.GetISchLibrary().GetState_CurrentSchComponent());
            }

            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);

            var spatialObjectsSet = new Rt_Schematic.TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray);

            // Restricts the walk to spatial objects and applies the display-mode filter for hidden
            // parameters. Unlike the sheet path, this path makes no accessibility check and does
            // not call BeginRefreshDocument or EndRefreshDocument.
            iterator.AddObjectIdFilter(ref spatialObjectsSet);
            iterator.AddCurrentDisplayModePrimitivesHiddenParametersFilter();

            foreach (var spatialObject in iterator.GetObjects<IGraphicalObject>())
            {
                FilterObject(spatialObject, doApplyFilter);
            }
        }

        private void BeginRefreshDocument(ISCH_DocumentInterface schDocument)
        {
            // Reset zoom rectangle for logical document level.
            zoomRectangle = Utils.GeometryUtils.CDefaultMaxMinRect;

            allRectangle = Utils.GeometryUtils.CDefaultMaxMinRect;

            // Opens a selection batch that EndRefreshDocument closes.
            schDocument.GetIData().GetState_SelectedObjects().BeginUpdate();

            // A blank or "True" expression matches everything, so the document is unmasked. Any
            // other expression masks the document only when Dim highlighting is active.
            if (Expression.EqualsIgnoreCase("True") ||
                string.IsNullOrEmpty(Expression))
            {
                schDocument.GetIData().SetState_IsMasked(false);
            }
            else
            {
                if (HighlightMethodSet.Contains(THighlightMethod.eHighlight_Dim))
                    schDocument.GetIData().SetState_IsMasked(true);
            }
        }

        /// <summary>
        /// Prefers zoomRectangle and falls back to allRectangle. For example, if only hidden pins
        /// matched, zoomRectangle is still the sentinel while allRectangle encloses them, so the
        /// view zooms on allRectangle. If nothing matched, no zoom is requested.
        /// </summary>
        private void EndRefreshDocument(ISCH_DocumentInterface schDocument)
        {
            // Calculate the where to zoom after processing document.
            if (!Utils.GeometryUtils.RectangleEqualRectangle(zoomRectangle, Utils.GeometryUtils.CDefaultMaxMinRect))
            {
                schDocument.GetIData().GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRectangle);
            }
            else if (!Utils.GeometryUtils.RectangleEqualRectangle(allRectangle, Utils.GeometryUtils.CDefaultMaxMinRect))
            {
                schDocument.GetIData().GetState_ViewNotifier().Notify_ZoomOnRectangle(allRectangle);
            }

            schDocument.GetIData().GetState_SelectedObjects().EndUpdate();
        }

        #endregion

        #region FilterResultSet
        /// <summary>
        /// Sets an object's Disabled and Selection state from the expression and the match result.
        /// A blank or "True" expression re-enables and deselects every object, and "False" disables
        /// and deselects every object. Only other expressions consult filtered and the highlight
        /// set.
        /// </summary>
        protected override void ApplyFilter(object obj, bool filtered)
        {
            if (obj is not IGraphicalObject schGraphicalObject)
                return;

            if (Expression.EqualsIgnoreCase("True") ||
                string.IsNullOrEmpty(Expression))
            {
                schGraphicalObject.SetState_Disabled(false);
                schGraphicalObject.SetState_Selection(false);
                return;
            }

            if (Expression.EqualsIgnoreCase("False"))
            {
                schGraphicalObject.SetState_Disabled(true);
                schGraphicalObject.SetState_Selection(false);
                return;
            }

            // With the default set {Dim, Zoom}, a matching object is re-enabled and its bounds are
            // enclosed in the rectangles, a non-matching object is disabled, and Selection is left
            // untouched.
            if (filtered)
            {
                // Object is passing the filter
                if (HighlightMethodSet.Contains(THighlightMethod.eHighlight_Dim))
                    schGraphicalObject.SetState_Disabled(false);

                if (HighlightMethodSet.Contains(THighlightMethod.eHighlight_Select))
                    schGraphicalObject.SetState_Selection(true);

                if (HighlightMethodSet.Contains(THighlightMethod.eHighlight_Zoom))
                {
                    Rt_Schematic.TObjectSet rtObjectsToDraw = new();
                    var boundingRect =
                        Utils.BoundingRectangle.BoundingRectangleFactory.Instance.Create(TBoundingRectangleType
                            .eStandardIncPinsNoNets, schGraphicalObject, ref rtObjectsToDraw).Calculate();
                    // Every matching object's bounds grow allRectangle. The switch below adds them
                    // to zoomRectangle only for visible text, visible pins and all other object
                    // types.
                    allRectangle = Utils.GeometryUtils.EnclosingRectangle(boundingRect, allRectangle);

                    switch (schGraphicalObject)
                    {
                        case IComplexText complexText:
                            if (!complexText.GetState_IsHidden())
                            {
                                zoomRectangle = Utils.GeometryUtils.EnclosingRectangle(boundingRect, zoomRectangle);
                            }

                            break;
                        case ISchPin schPin:
                            if (!schPin.GetState_IsHidden())
                            {
                                zoomRectangle = Utils.GeometryUtils.EnclosingRectangle(boundingRect, zoomRectangle);
                            }

                            break;
                        default:
                            zoomRectangle = Utils.GeometryUtils.EnclosingRectangle(boundingRect, zoomRectangle);
                            break;
                    }
                }
            }
            else
            {
                // Object is not passing the filter
                if (ClearExisting && schGraphicalObject.GetState_Selection())
                {
                    // Removes the object from its owner document's selection only when earlier
                    // results are being cleared; an object with no owner document is left as it
                    // is.
                    schGraphicalObject.GetOwnerDocumentExt()?.GetState_SelectedObjects().Delete(schGraphicalObject);
                }

                if (HighlightMethodSet.Contains(THighlightMethod.eHighlight_Dim))
                    schGraphicalObject.SetState_Disabled(true);
            }
        }

        protected override bool IsObjectFiltered(object obj)
        {
            // Parameter sets never match. With no engine, the comparison null == true is false, so
            // nothing matches.
            if (obj is not IGraphicalObject schGraphicalObject ||
                schGraphicalObject.GetState_ObjectId() == Rt_Schematic.TObjectId.eParameterSet)
                return false;

            // SetObjectToCheck runs before CallFunction, so the internal function evaluates with
            // this object set.
            ExpressionEngine?.Value.SetObjectToCheck(schGraphicalObject);
            return ExpressionEngine?.Value.CallFunction(ExpressionEngineInternalFuncName) == true;
        }

        protected override bool IsDocumentInScope(IServerDocument document)
        {
            // Hidden documents, and documents of another local window kind, are never in scope.
            if (!document.GetIsShown())
                return false;

            if (document is not ISCH_DocumentInterface doc ||
                doc.GetLocalWindowKind() != LocalKind)
                return false;

            IServerDocument focDoc = IoCProvider.ResolveOptional<IClient>()?.GetCurrentView()?.GetOwnerDocument();

            if (LocalKind == (int)TDocumentKind.lkDocEditor) // We don't take into account the Document Scope value when dealing with LookInside local document
            {
                return focDoc != null && focDoc == document;
            }

            // With eScope_SingleDocument, only the document that owns the current view qualifies;
            // with no current view, focDoc is null and no document qualifies. Project scope checks
            // membership in the focused project.
            switch (IoCProvider.Resolve<IPreferences>().Get_DocumentScope())
            {
                case TChosenDocumentScope.eScope_SingleDocument:
                    return focDoc != null && focDoc == document;
                case TChosenDocumentScope.eScope_OpenDocuments:
                    return true;
                case TChosenDocumentScope.eScope_ProjectDocuments:
                    return IsDocumentInCurrentProject(document);
                default:
                    return false;
            }
        }

        protected override void RefreshDocument(IServerDocument aDocument, bool doApplyFilter)
        {
            // True only when Dim is active and either the expression is blank or Zoom is off. With
            // the default {Dim, Zoom} and a non-blank expression it is false, so no
            // Notify_ZoomRedraw is sent.
            bool NeedRedraw()
            {
                return HighlightMethodSet.Contains(THighlightMethod.eHighlight_Dim) && 
                       (string.IsNullOrWhiteSpace(Expression) ||
                        !HighlightMethodSet.Contains(THighlightMethod.eHighlight_Zoom));
            }

            if (Aborted)
                return;

            if (aDocument is not ISCH_DocumentInterface doc ||
                doc.GetLocalWindowKind() != LocalKind)
                return;

            // A non-blank expression needs the engine to bind global projects for the document,
            // and an exception or a false result skips the document. Because that return comes
            // before the try, ReleaseGlobalProjects below runs only after a successful bind.
            bool useGlobalProjectsPlease = !string.IsNullOrWhiteSpace(Expression);
            if (useGlobalProjectsPlease)
            {
                bool success;
                try
                {
                    success = ExpressionEngine?.Value.UseGlobalProjects(aDocument) ?? false;
                }
                catch
                {
                    success = false; // Even the most simple UseGlobalProjects implementation can raise an exception
                }

                if (!success)
                    return;
            }

            try
            {
                // Applying the filter also pushes the current document-scope preference to the
                // document. It opens a selection batch that the inner finally closes even if the
                // walk throws.
                if (doApplyFilter)
                {
                    doc.SetDocumentScope(IoCProvider.Resolve<IPreferences>().Get_DocumentScope());
                    doc.GetIData().GetState_SelectedObjects().BeginUpdate();
                }

                try
                {
                    doc.GetIData().GetState_ViewNotifier().Notify_FilterChanging();
                    // Document-editor and library-browser windows are walked as library documents;
                    // every other kind is walked as a sheet.
                    switch (LocalKind)
                    {
                        case (int)TDocumentKind.lkDocEditor: // See case 1 in LocalDocument.ExamineDocumentFilters()
                        case (int)TDocumentKind.lkLibraryBrowser: // See case 4 in LocalDocument.ExamineDocumentFilters()
                            RefreshLibraryDocument(aDocument, doApplyFilter);
                            break;
                        default:
                            RefreshSheetDocument(aDocument, doApplyFilter);
                            break;
                    }
                }
                finally
                {
                    if (doApplyFilter)
                    {
                        doc.GetIData().GetState_ViewNotifier().Notify_FullUpdate();
                        doc.GetIData().GetState_SelectedObjects().EndUpdate();

                        // This is the moment to redraw the document if highlighting objects is needed. After the current implementation this method is only called in some hart coded cases.
                        if (NeedRedraw())
                            doc.GetIData().GetState_ViewNotifier().Notify_ZoomRedraw();
                    }
                }
            }
            finally
            {
                if (useGlobalProjectsPlease)
                    ExpressionEngine?.Value.ReleaseGlobalProjects();
            }
        }

        /// <summary>
        /// Project scope walks the logical documents of the project that owns the current view's
        /// document, rather than the server's open documents. Other scopes use the base walk.
        /// </summary>
        protected override void RefreshAffectedDocuments(bool doApplyFilter)
        {
            var client = IoCProvider.ResolveOptional<IClient>();

            if (IoCProvider.Resolve<IPreferences>().Get_DocumentScope() == TChosenDocumentScope.eScope_ProjectDocuments)
            {
                // In order to enumerate the whole project we should get the current document
                IDocument GetCurrentDocument()
                {
                    IServerDocument document = client?.GetCurrentView()?.GetOwnerDocument();
                    return document == null ? null : IoCProvider.ResolveOptional<IWorkspace>()?.DM_GetDocumentFromPath(document.GetFileName());
                }

                IDocument currentDoc = GetCurrentDocument();
                IProject project = currentDoc?.DM_Project();

                // Without a current view, a workspace entry for its document, or a project,
                // nothing is refreshed.
                if (project == null)
                    return;

                int documentCount = project.DM_LogicalDocumentCount();
                for (int i = 0; i < documentCount; i++)
                {
                    IDocument currentProjectDoc = project.DM_LogicalDocuments(i);
                    // in the current implementation, current project only checks sch documents
                    if (currentDoc.DM_DocumentKind().EqualsIgnoreCase(currentProjectDoc.DM_DocumentKind()))
                    {
                        // An already open document is reused; otherwise the document is opened.
                        // Documents go straight to RefreshDocument without IsDocumentInScope, and
                        // RefreshDocument still filters them on local kind and Aborted.
                        IServerDocument serverDoc = client?.GetDocumentByPath(currentProjectDoc.DM_FullPath())
                                                    ?? client?.OpenDocument(currentProjectDoc.DM_DocumentKind(), currentProjectDoc.DM_FullPath());

                        if (serverDoc != null)
                        {
                            RefreshDocument(serverDoc, doApplyFilter);
                        }
                    }
                }
                return;
            }
            
            base.RefreshAffectedDocuments(doApplyFilter);
        }

        /// <summary>
        /// Each instance gets its own expression engine. Both rectangles start at the sentinel, so
        /// an EndRefreshDocument that runs before any match requests no zoom.
        /// </summary>
        public SchFilterResultSet(int localKind)
            : base(GetEngine())
        {
            this.localKind = localKind;
            zoomRectangle = Utils.GeometryUtils.CDefaultMaxMinRect;
            allRectangle = Utils.GeometryUtils.CDefaultMaxMinRect;
        }


        /// <summary>
        /// The as cast yields null if the helper's object does not implement
        /// ISchExpressionEngineWrapper; the wrapper is built in either case.
        /// </summary>
        private static ComWrapper<ISchExpressionEngineWrapper> GetEngine()
        {
            return new ComWrapper<ISchExpressionEngineWrapper>(
                SchDataModel.Instance.Helper.CreateSchExpressionEngineWrapper() as ISchExpressionEngineWrapper);
        }

        /// <summary>
        /// Destroys each stored graphical object whose owner document is this document's data.
        /// Objects with no owner document, or owned by another document, are left alone.
        /// </summary>
        public override void InvalidateDocument(IServerDocument document)
        {
            if (document is not ISCH_DocumentInterface schDocument)
                return;

            for (int i = 0; i < Count; i++)
            {
                if (Items[i] is IGraphicalObject schObject)
                {
                    ISchDocument ownerDoc = schObject.GetOwnerDocumentExt();
                    if (ownerDoc != null)
                    {
                        if (ownerDoc == schDocument.GetIData())
                        {
                            schObject.DestroyObject();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the object and then, for a container, each of its first-level children. Deeper
        /// descendants are not visited, and the loop ends when the iterator returns null.
        /// </summary>
        public override void DeleteObject(object obj)
        {
            base.DeleteObject(obj);
            if (obj is not IBasicContainer container)
                return;
            SchIterator it = new SchIterator(container, TLookupDepth.eLookupFirstLevel);
            IBasicContainer schObject = it.First();
            while (schObject != null)
            {
                base.DeleteObject(schObject);
                schObject = (IBasicContainer)it.NextSchObject();
            }
        }

        /// <summary>
        /// Rejects objects that are not graphical, whose id is non-selectable, or that have no
        /// container, as well as any object held directly in a parameter set.
        /// </summary>
        public override bool ValidObjectToFilter(object obj)
        {
            if (obj is not IGraphicalObject schObject)
                return false;
            if (Rt_Schematic.Consts.cNonSelectableObjects.Contains(schObject.GetState_ObjectId()))
                return false;

            if (schObject.GetState_Container() == null)
                return false;
            return schObject.GetState_Container().GetState_ObjectId() !=
                   Rt_Schematic.TObjectId.eParameterSet;
        }
        #endregion
        /// <summary>
        /// Compares the document's file name, case-insensitively, with the full paths of SCH
        /// documents in the workspace's focused project. Without a focused project, the result is
        /// false.
        /// </summary>
        private static bool IsDocumentInCurrentProject(IServerDocument document)
        {
            IProject focusedProject = IoCProvider.ResolveOptional<IWorkspace>()?.DM_FocusedProject();
            if (focusedProject == null)
                return false;

            int documentCount = focusedProject.DM_LogicalDocumentCount();
            for (int index = 0; index < documentCount; ++index)
            {
                IDocument document2 = focusedProject.DM_LogicalDocuments(index);
                if (document2.DM_DocumentKind().EqualsIgnoreCase("SCH") &&
                    document2.DM_FullPath().EqualsIgnoreCase(document.GetFileName()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Lookup uses localKind - 1, so localKind must be 1 to 6; any other value throws
        /// IndexOutOfRangeException. All six instances are built in one pass on the first call,
        /// whatever kind is requested.
        /// </summary>
        public static FilterResultSet RetrieveFilterResultSet(int localKind)
        {
            if (!arrayInitialized)
            {
                resultSetArray[0] = new SchFilterResultSet((int)TDocumentKind.lkLibEditor);
                resultSetArray[1] = new SchFilterResultSet((int)TDocumentKind.lkDocEditor);
                resultSetArray[2] = new SchFilterResultSet((int)TDocumentKind.lkReportGenerator);
                resultSetArray[3] = new SchFilterResultSet((int)TDocumentKind.lkTextFindResults);
                resultSetArray[4] = new SchFilterResultSet((int)TDocumentKind.lkLibraryBrowser);
                resultSetArray[5] = new SchFilterResultSet((int)TDocumentKind.lkLibraryServerWindow);
                arrayInitialized = true;
            }

            return resultSetArray[localKind - 1];
        }
    }
}
