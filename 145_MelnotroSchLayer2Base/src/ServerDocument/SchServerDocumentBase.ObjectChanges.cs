/*
 * Handles mouse-driven edits, in-place text editing, comment thread markers, collapse toggles,
 * property actions, clipboard commands and cross-probe notifications for a schematic document. The
 * two click commands read the cursor click position from the graphical view and build a hit test
 * over SchDocument. They then drop locked and non-selectable hits and pick one object to modify,
 * select or edit, bracketing the work with the process control's PreProcess and PostProcess.
 * Selection changes are wrapped in BeginUpdate/EndUpdate on the document's shared selected-objects
 * set. Comment threads are mirrored as eCommentThread objects contained directly in SchDocument
 * and looked up by their thread id.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using rt_basic;
using RT_ClientServerInterface;
using RT_GeometryMaker;
using RT_LogicalDocument;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ICommentThread = SCHInterfaces.ICommentThread;
using Consts = global::Rt_Schematic.Consts;

namespace Melnotro.Sch.Layer2Base.ServerDocument
{
    public abstract partial class SchServerDocumentBase : HighlightedDocument, ISCHDocumentCommands, ISCH_DocumentInterface,
        ICommentedDocument2, IReleaseResources, IGeometryExporter, IUndoRedoSupport, IPreviewableDocument, IECO,
        ISchObjectHighlighter, ILogicalDocument, IServerDocumentSaveStatusSupport
    {
        #region Change object graphically

        /// <summary>
        /// The hit test's selected-object count is checked first. A handle hit on a selected object
        /// wins; with several objects selected, all of them are modified together; otherwise the
        /// top selected object is modified. Only when that count is zero are other hits considered.
        /// With none, an area selection starts at the click point; with one, that object is
        /// modified directly; with several, the highest-priority object is chosen. Example:
        /// clicking an empty spot with nothing under the cursor gives counts of 0 and 0, so
        /// SelectObjectsInside runs.
        /// </summary>
        public void ChangeObjectGraphically(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface graphicalInterface)
            {
                return;
            }

            ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();
            IViewNotifier viewNotifier = SchDocument.GetState_ViewNotifier();

            // PreProcess runs before the view and selection updates open, and PostProcess runs in
            // the outermost finally. So it still runs when a branch returns early or a call
            // throws, and the three finally blocks close in the reverse order of opening.
            GetServerModule().GetProcessControl().PreProcess(view, parameters.ToString());
            try
            {
                viewNotifier.Notify_BeginUpdate();
                try
                {
                    selectedObjectsSet.BeginUpdate();
                    try
                    {
                        TLocation testLocation = new()
                        {
                            X = graphicalInterface.GetState_CursorClickPositionX(),
                            Y = graphicalInterface.GetState_CursorClickPositionY(),
                        };

                        // CreateUseHandle receives the document as the graphical object, the view
                        // and the click point, and its result is cast to ISchHitTest; any other
                        // return type would throw InvalidCastException here.
                        ISchHitTest hitTest = (ISchHitTest)((ISch_Document)SchDocument).CreateUseHandle(SchDocument as ISch_GraphicalObject, view, testLocation);

                        // Only the handle-hit call passes true as the last argument; every other
                        // GraphicallyModifyObject call in this method leaves that argument at its
                        // default.
                        if (hitTest.SelectedObjectsCount() > 0)
                        {
                            IGraphicalObject hitObject = hitTest.GetTopSelectedObjectHitOnHandle(graphicalInterface);
                            if (hitObject is not null)
                            {
                                GraphicallyModifyObject(testLocation, graphicalInterface, hitObject, true);
                                return;
                            }

                            // After the group edit, each selected parameter whose container is a
                            // library has SynchronizeLibraryParameters called on that library with
                            // the parameter; other selected objects are skipped by the loop.
                            if (selectedObjectsSet.Count() > 1)
                            {
                                GraphicallyModifySelectedObjects(testLocation, graphicalInterface);

                                if (SchDocument is null)
                                {
                                    return;
                                }

                                int count = selectedObjectsSet.Count();

                                for (int index = 0; index < count; ++index)
                                {
                                    IGraphicalObject selectedObject = selectedObjectsSet.At(index);

                                    if (selectedObject.GetState_Container() is ISchLib)
                                    {
                                        if (selectedObject is ISchParameter parameter)
                                        {
                                            ((ISchLib)selectedObject.GetState_Container()).SynchronizeLibraryParameters(parameter);
                                        }
                                    }
                                }
                                return;
                            }

                            GraphicallyModifyObject(testLocation, graphicalInterface, hitTest.GetTopSelectedObject());
                            return;
                        }

                        // Locked objects are dropped only when the protect-locked preference is
                        // on, while non-selectable objects are always dropped; the hit counts
                        // tested below are taken after both removals.
                        if (Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
                        {
                            hitTest.RemoveLockedObjects();
                        }

                        hitTest.RemoveNonSelectableObjects();

                        if (hitTest.HitObjectsCount() == 0)
                        {
                            SelectObjectsInside(testLocation, this, view, false);
                            return;
                        }

                        if (hitTest.HitObjectsCount() == 1)
                        {
                            GraphicallyModifyObject(testLocation, graphicalInterface, hitTest.GetTopObject());
                            return;
                        }

                        GraphicallyModifyObject(testLocation, graphicalInterface, hitTest.GetHighestPriorityObject());

                        return;
                    }
                    finally
                    {
                        selectedObjectsSet.EndUpdate();
                    }
                }
                finally
                {
                    viewNotifier.Notify_EndUpdate();
                }
            }
            finally
            {
                GetServerModule().GetProcessControl().PostProcess(view, parameters.ToString());
            }
        }
        
        /// <summary>
        /// The selection is cleared only when the click-clears-selection preference is set and
        /// Shift is up, so a Shift-click never empties the current selection here.
        /// </summary>
        private void ClearAllSelectedObjectsIfPossible()
        {
            if (Preferences.Instance.Get_ClickClearsSelection() && !ShiftKeyDown())
            {
                SchDocument.GetState_SelectedObjects().Clear();
            }
        }

        #endregion

        #region Comment

        /// <summary>
        /// Closes the active comment popup and resets CurrentPopupCommentThreadId before freeing
        /// every eCommentThread object in the document. The redraw goes to the client's current
        /// view, and happens only when that view is a schematic graphical view.
        /// </summary>
        public void ClearCommentThreads()
        {
            IoCProvider.Resolve<ICommentService>().CloseActiveCommentThreadPopup();
            
            CurrentPopupCommentThreadId = string.Empty;

            SchDocument.UnregisterAndFreeAllObjectsOfKind(TObjectId.eCommentThread);

            if (DXP.GlobalVars.Client.GetCurrentView() is ISCH_GraphicalViewInterface schGraphicalView)
            {
                schGraphicalView.Redraw();
            }
        }

        /// <summary>
        /// Does nothing when commenting is unavailable. Otherwise it frees all existing threads and
        /// adds each new one with needRedraw false, so the view is redrawn once at the end instead
        /// of once per thread. An empty list leaves the document with no threads.
        /// </summary>
        public void SetCommentThreads(ICommentThreadList threads)
        {
            if (!IsCommentingAvailable())
            {
                return;
            }

            ClearCommentThreads();

            for (int i = 0; i < threads.GetCount(); i++)
            {
                AddCommentThreadInternal(threads.GetThread(i), false);
            }

            if (DXP.GlobalVars.Client.GetCurrentView() is ISCH_GraphicalViewInterface schGraphicalView)
            {
                schGraphicalView.Redraw();
            }
        }

        /// <summary>
        /// Adds a single thread and redraws immediately, unlike the batch path in
        /// SetCommentThreads.
        /// </summary>
        public void AddCommentThread(Rt_Comments.Interfaces.ICommentThread thread)
        {
            AddCommentThreadInternal(thread, true);
        }

        /// <summary>
        /// Every thread whose id matches, by ordinal case-sensitive comparison, is removed and its
        /// deletion reported to the view notifier, so duplicates sharing the id all go.
        /// Non-matching threads are only invalidated. An id that matches nothing still triggers the
        /// redraw.
        /// </summary>
        public void RemoveCommentThread(string threadId)
        {
            foreach (ICommentThread commentThread in SchIterator.GetObjects<ICommentThread>(SchDocument, TLookupDepth.eLookupFirstLevel, TObjectId.eCommentThread))
            {
                if (string.Equals(commentThread.GetThreadId(), threadId))
                {
                    SchDocument.RemoveContainedObject(commentThread);
                    SchDocument.GetState_ViewNotifier().Notify_DeleteGrafObject(commentThread);
                }
                else
                {
                    commentThread.GraphicallyInvalidate();
                }
            }

            if (DXP.GlobalVars.Client.GetCurrentView() is ISCH_GraphicalViewInterface schGraphicalView)
            {
                schGraphicalView.Redraw();
            }
        }

        /// <summary>
        /// Only the first thread with a matching id is updated, by copying the incoming state onto
        /// it with SetState. If none matches, nothing is added and only the redraw runs.
        /// </summary>
        public void UpdateCommentThread(Rt_Comments.Interfaces.ICommentThread thread)
        {
            foreach (ICommentThread commentThread in SchIterator.GetObjects<ICommentThread>(SchDocument, TLookupDepth.eLookupFirstLevel, TObjectId.eCommentThread))
            {
                if (string.Equals(commentThread.GetThreadId(), thread.GetThreadId()))
                {
                    commentThread.SetState(SchDocument, thread);

                    break;
                }
            }

            if (DXP.GlobalVars.Client.GetCurrentView() is ISCH_GraphicalViewInterface schGraphicalView)
            {
                schGraphicalView.Redraw();
            }
        }

        public bool IsCommentThreadAdded(string threadId)
        {
            return CommentUtils.FindCommentThreadById(SchDocument, threadId) is not null;
        }

        public void ClearActiveCommentThread()
        {
            SetActiveCommentThread(string.Empty, false);
        }

        /// <summary>
        /// Builds the schematic thread through ObjectsFactory; if the factory returns anything that
        /// is not an ICommentThread, the thread is dropped without error. State is copied before
        /// the object is added and announced to the view notifier, so listeners receive it with its
        /// thread data already set.
        /// </summary>
        private void AddCommentThreadInternal(Rt_Comments.Interfaces.ICommentThread thread, bool needRedraw)
        {
            if (ObjectsFactory.Instance.CreateObjectById(TObjectId.eCommentThread) is not ICommentThread schCommentThread)
            {
                return;
            }

            schCommentThread.SetState(SchDocument, thread);
            
            SchDocument.AddContainedObject(schCommentThread);
            SchDocument.GetState_ViewNotifier().Notify_AddGrafObject(schCommentThread);
            schCommentThread.GraphicallyInvalidate();

            if (needRedraw)
            {
                if (DXP.GlobalVars.Client.GetCurrentView() is ISCH_GraphicalViewInterface schGraphicalView)
                {
                    schGraphicalView.Redraw();
                }
            }
        }
        #endregion

        #region Change or edit in place with double click
        /// <summary>
        /// Since || binds tighter than ?:, the condition is (!ShiftKeyDown() ||
        /// MustHoldShiftToSelect). Example: Shift held with must-hold-Shift off gives false, and no
        /// editor is tried. Shift up gives RunInPlaceEditing &amp;&amp; EditTextInplace, which
        /// tries the editor only when in-place editing is enabled. The result is true only when
        /// EditTextInplace returns true.
        /// </summary>
        private bool EditObjectTextInPlace(IGraphicalObject hitObject, ISCH_GraphicalViewInterface graphicalInterface)
        {
            Preferences preferences = Preferences.Instance;
            return !ShiftKeyDown() || preferences.Get_MustHoldShiftToSelect()
                   ? preferences.Get_RunInPlaceEditing()
                   && graphicalInterface.ObjectEditor().EditTextInplace(hitObject, graphicalInterface)
                   : false;
        }

        /// <summary>
        /// Handles a single hit; a null hit, the document itself or a disabled object ends the
        /// click with no change. A click on an already selected object first tries in-place text
        /// editing and otherwise deselects it at the click point. For an unselected object, Shift
        /// adds it to the selection; a plain click may clear the others, syncs the active comment
        /// thread and then selects it.
        /// </summary>
        private void ChangeSelectionOrEditTextInPlace(IGraphicalObject hitObject, ISCH_GraphicalViewInterface graphicalInterface)
        {
            if (hitObject is null)
            {
                return;
            }

            if (hitObject == SchDocument)
            {
                return;
            }

            if (hitObject.GetState_Disabled())
            {
                return;
            }

            TLocation testLocation = new()
            {
                X = graphicalInterface.GetState_CursorClickPositionX(),
                Y = graphicalInterface.GetState_CursorClickPositionY(),
            };

            ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();

            selectedObjectsSet.BeginUpdate();
            try
            {
                if (selectedObjectsSet.Includes(hitObject))
                {
                    Preferences preferences = Preferences.Instance;

                    // After a successful in-place edit the method stops, except when Shift is held
                    // and Shift-to-select is required. In that case it stops only if the object's
                    // kind is outside the hold-Shift set, and a kind inside that set falls through
                    // and is deselected.
                    if (EditObjectTextInPlace(hitObject, graphicalInterface))
                    {
                        if (!ShiftKeyDown() || !preferences.Get_MustHoldShiftToSelect())
                        {
                            return;
                        }
                        
                        TObjectSet objectSet = preferences.Get_HoldShiftToSelectObjectSet();
                        if (!objectSet.ContainsValue(hitObject.GetState_ObjectId()))
                        {
                            return;
                        }
                    }

                    hitObject.SetSelectionWithHitLocation(false, testLocation);
                    
                    return;
                }

                // Shift adds the object without clearing other selections or touching the active
                // comment thread.
                if (ShiftKeyDown())
                {
                    hitObject.SetState_Selection(true);
                
                    return;
                }
                
                ClearAllSelectedObjectsIfPossible();

                // Clicking a thread marker, or any child of a thread, makes that thread active;
                // clicking any other object clears the active thread.
                if (hitObject is ICommentThread commentThread)
                {
                    SetActiveCommentThread(commentThread.GetThreadId(), true);
                }
                else if (hitObject is ICommentThreadChild commentThreadChild)
                {
                    SetActiveCommentThread(commentThreadChild.GetCommentThread().GetThreadId(), true);
                }
                else
                {
                    ClearActiveCommentThread();
                }

                // With Shift-to-select required, kinds in the hold-Shift set are not selected by a
                // plain click, although the earlier selection may already have been cleared and
                // the active thread changed.
                Preferences preferences1 = Preferences.Instance;
                if (preferences1.Get_MustHoldShiftToSelect())
                {
                    TObjectSet objectSet = preferences1.Get_HoldShiftToSelectObjectSet();
                    if (objectSet.ContainsValue(hitObject.GetState_ObjectId()))
                    {
                        return;
                    }
                }

                hitObject.SetState_Selection(true);
            }
            finally
            {
                selectedObjectsSet.EndUpdate();
            }
        }

        /// <summary>
        /// Starts from the spatial object kinds plus communication channels, and adds comment
        /// threads and their notes only while threads are shown. When Shift-to-select is required
        /// but Shift is up, every kind in the hold-Shift set is removed. Example: with
        /// eCommentThread in that set and Shift up, comment threads are left out of the returned
        /// set, so the filtered hit test is not given them as selectable.
        /// </summary>
        private TObjectSet GetSelectableObjectsSet()
        {
            TObjectSet objectSetValues = new(RtSchematicExt.SpatialObjectsSet.ToArray());

            objectSetValues.Set(TObjectId.eCommunicationChannel);

            if (SchDataModel.Instance.Helper.GetShowCommentThreads())
            {
                objectSetValues.Set(TObjectId.eCommentThreadNote);
                objectSetValues.Set(TObjectId.eCommentThread);
            }

            Preferences preferences = Preferences.Instance;
            if (preferences.Get_MustHoldShiftToSelect() && !ShiftKeyDown())
            {
                TObjectSet newSelectionObjectSet = new();

                TObjectSet excludedObjectSet = preferences.Get_HoldShiftToSelectObjectSet();

                foreach (TObjectId spatialId in objectSetValues.GetValues())
                {
                    if (!excludedObjectSet.ContainsValue(spatialId))
                    {
                        newSelectionObjectSet.Set(spatialId);
                    }
                }

                objectSetValues = newSelectionObjectSet;
            }

            return objectSetValues;
        }
        
        /// <summary>
        /// Handles a plain click by building a filtered, accessible-only hit test from
        /// GetSelectableObjectsSet. Collapse buttons are checked before any selection logic runs.
        /// After pruning, an empty hit clears the selection, if allowed, and the active thread, and
        /// one hit goes through ChangeSelectionOrEditTextInPlace. For several hits, the object from
        /// GetObjectBelowBottomMostSelected becomes the selection; a null result leaves everything
        /// unchanged.
        /// </summary>
        public void ChangeObjectGraphicallyOrSetFocus(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface graphicalInterface)
            {
                return;
            }

            GetServerModule().GetProcessControl().PreProcess(view, parameters.ToString());
            try
            {
                TLocation testLocation = new()
                {
                    X = graphicalInterface.GetState_CursorClickPositionX(),
                    Y = graphicalInterface.GetState_CursorClickPositionY(),
                };

                // The ignore set starts empty and gets eCommentThread only while comment threads
                // are shown, the same condition under which GetSelectableObjectsSet adds them as
                // selectable; both sets are passed to the filtered hit test by ref.
                TObjectSet ignoredObjectsSetDuringSelection = new TObjectSet();

                if (SchDataModel.Instance.Helper.GetShowCommentThreads())
                {
                    ignoredObjectsSetDuringSelection.Set(TObjectId.eCommentThread);
                }
                
                TObjectSet selectableObjects = GetSelectableObjectsSet();
                ISchHitTest hitTest = (ISchHitTest)((ISch_Document)SchDocument).CreateFilteredHitTest(THitTestMode.eHitTest_OnlyAccessible, testLocation, ref selectableObjects,
                    ref ignoredObjectsSetDuringSelection, true, true);

                bool isFunctionalityLicenseLevelFull = IsFunctionalityLicenseLevelFull();

                // Collapse buttons are tried in the order note, rectangle, polygon, RTF link, and
                // only at full functionality license level; the first button hit toggles that
                // object and ends the click without changing the selection.
                if (hitTest.TopNoteHitOnCollapseButton() is not null && isFunctionalityLicenseLevelFull)
                {
                    ChangeNoteCollapsedState(hitTest.TopNoteHitOnCollapseButton());
                    return;
                }

                if (hitTest.TopRectangleHitOnCollapseButton() is not null && isFunctionalityLicenseLevelFull)
                {
                    ChangeRectangleCollapsedState(hitTest.TopRectangleHitOnCollapseButton());
                    return;
                }

                if (hitTest.TopPolygonHitOnCollapseButton() is not null && isFunctionalityLicenseLevelFull)
                {
                    ChangePolygonCollapsedState(hitTest.TopPolygonHitOnCollapseButton());
                    return;
                }

                if (hitTest.TopRTFLinkHitOnCollapseButton() is not null && isFunctionalityLicenseLevelFull)
                {
                    ChangeRTFLinkCollapsedState(hitTest.TopRTFLinkHitOnCollapseButton());
                    return;
                }

                if (Preferences.Instance.Get_ProtectGraphicallyLockedObjects())
                {
                    hitTest.RemoveLockedObjects();
                }

                hitTest.RemoveNonSelectableObjects();

                if (hitTest.HitObjectsCount() == 0)
                {
                    ClearAllSelectedObjectsIfPossible();
                    ClearActiveCommentThread();
                }
                else if (hitTest.HitObjectsCount() == 1)
                {
                    ChangeSelectionOrEditTextInPlace(hitTest.GetTopObject(), graphicalInterface);
                }
                else
                {
                    IGraphicalObject objectBelowBottomMostSelected = hitTest.GetObjectBelowBottomMostSelected();

                    if (objectBelowBottomMostSelected is not null)
                    {
                        ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();
                        selectedObjectsSet.BeginUpdate();
                        try
                        {
                            ClearAllSelectedObjectsIfPossible();
                            objectBelowBottomMostSelected.SetState_Selection(true);
                            
                            // Only a thread object becomes active on this path; a thread child
                            // chosen here leaves the active thread unchanged, unlike the
                            // single-hit path.
                            if (objectBelowBottomMostSelected is ICommentThread commentThread)
                            {
                                SetActiveCommentThread(commentThread.GetThreadId(), true);
                            }
                        }
                        finally
                        {
                            SchDocument.GetState_SelectedObjects().EndUpdate();
                        }
                    }
                }
            }
            finally
            {
                GetServerModule().GetProcessControl().PostProcess(view, parameters.ToString());
            }
        }
        
        /// <summary>
        /// Drawing is turned off for the first invalidate and back on before the toggle, so the
        /// object's area is invalidated once before and once after its collapsed state flips.
        /// Unlike the rectangle, polygon and RTF-link toggles, no begin-modify or end-modify
        /// messages are sent around it.
        /// </summary>
        private void ChangeNoteCollapsedState(SCHInterfaces.INote note)
        {
            if (!IsEditableInCurrentView(note))
            {
                return;
            }
            
            note.SetState_EnableDraw(false);
            
            note.GraphicallyInvalidate();

            note.SetState_EnableDraw(true);
            
            note.SetState_Collapsed(!note.GetState_Collapsed());
            
            note.GraphicallyInvalidate();
        }

        /// <summary>
        /// Returns true when SchDocument is null, so the collapse toggles still proceed then;
        /// otherwise the answer comes from SchDocument.IsEditableInCurrentView.
        /// </summary>
        private bool IsEditableInCurrentView(IGraphicalObject objectInstance)
        {
            if (SchDocument != null && !SchDocument.IsEditableInCurrentView(objectInstance))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Broadcasts begin-modify before and end-modify after the draw-off invalidate, toggle and
        /// second invalidate, so listeners receive the whole change between the two events.
        /// </summary>
        private void ChangePolygonCollapsedState(ICollapsiblePolygon polygon)
        {
            if (!IsEditableInCurrentView(polygon))
            {
                return;
            }

            RobotManager.SendMessage(polygon, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);
            
            polygon.SetState_EnableDraw(false);
            
            polygon.GraphicallyInvalidate();

            polygon.SetState_EnableDraw(true);
            
            polygon.SetState_Collapsed(!polygon.GetState_Collapsed());
            
            polygon.GraphicallyInvalidate();

            RobotManager.SendMessage(polygon, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
        }
        
        /// <summary>
        /// Same sequence as the polygon toggle, applied to collapsible rectangles.
        /// </summary>
        private void ChangeRectangleCollapsedState(ICollapsibleRectangle rectangle)
        {
            if (!IsEditableInCurrentView(rectangle))
            {
                return;
            }

            RobotManager.SendMessage(rectangle, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Consts.c_NoEventData);

            rectangle.SetState_EnableDraw(false);
            rectangle.GraphicallyInvalidate();

            rectangle.SetState_EnableDraw(true);
            rectangle.SetState_Collapsed(!rectangle.GetState_Collapsed());
            rectangle.GraphicallyInvalidate();

            RobotManager.SendMessage(rectangle, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Consts.c_NoEventData);
        }
        
        /// <summary>
        /// Same sequence for RTF links, passing null as the event data of both broadcasts.
        /// </summary>
        private void ChangeRTFLinkCollapsedState(IRTFLink rtfLink)
        {
            if (!IsEditableInCurrentView(rtfLink))
            {
                return;
            }
            
            RobotManager.SendMessage(rtfLink, Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, null);
            rtfLink.SetState_EnableDraw(false);
            
            rtfLink.GraphicallyInvalidate();

            rtfLink.SetState_EnableDraw(true);
            rtfLink.SetState_Collapsed(!rtfLink.GetState_Collapsed());
            
            rtfLink.GraphicallyInvalidate();

            RobotManager.SendMessage(rtfLink, Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, null);
        }
        #endregion

        /// <summary>
        /// Reads Action from the parameters string, and a missing or unrecognised action does
        /// nothing. Both selection-based actions need exactly one selected object. Supplier links
        /// are edited only if that object owns them. The text-or-properties action runs only while
        /// the document is editable, opening the in-place editor when the object allows it and the
        /// properties dialog otherwise.
        /// </summary>
        public virtual void ChangeSingleObject(IServerDocumentView view, StringBuilder parameters)
        {
            if (view is not ISCH_GraphicalViewInterface viewInterface)
            {
                return;
            }

            Dictionary<string, string> parametersMap = ParameterUtils.ParseParametersStateString(parameters.ToString());
            if (!parametersMap.TryGetValue("Action", out string action))
            {
                return;
            }

            switch (action)
            {
                case "EditProperties":
                    ActionEditProperties(viewInterface);
                    break;
                case "EditComponentSupplierLinks":
                    {
                        ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();

                        if (selectedObjectsSet.Count() == 1 && selectedObjectsSet.At(0) is ISupplierLinksOwner supplierLinksOwner)
                        {
                            EditComponentSupplierLinks(supplierLinksOwner);
                        }

                        break;
                    }
                case "EditTextInPlaceOrProperties":
                    {
                        if (SchDocument.GetState_IsEditable())
                        {
                            ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();
                            
                            if (selectedObjectsSet.Count() == 1)
                            {
                                IGraphicalObject hitObject = selectedObjectsSet.At(0);

                                if (viewInterface.ObjectEditor().CanEditTextInPlace(hitObject))
                                {
                                    EditObjectTextInPlace(hitObject, viewInterface);
                                }
                                else
                                {
                                    IPPUtils.ShowPropertiesPanelModalDialog(hitObject);
                                }
                            }
                        }

                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds an accessible-only hit test without the selectable-kind filter that plain clicks
        /// use.
        /// </summary>
        private ISchHitTest CreateAccessibleHitTest(TLocation testLocation)
        {
            return (ISchHitTest)((ISch_Document)SchDocument).CreateHitTest(THitTestMode.eHitTest_OnlyAccessible, testLocation);
        }

        /// <summary>
        /// Document-level hits (header, sheet, library, image container) open the document
        /// properties panel, and a comment thread opens the comment panel; neither touches the
        /// selection. Any other object that is not the document data and not yet selected becomes
        /// the sole selection before its modal properties dialog opens. An already selected object
        /// keeps the existing multi-selection.
        /// </summary>
        protected virtual void ActionEditProperties(ISCH_GraphicalViewInterface viewInterface)
        {
            TLocation testLocation = new()
            {
                X = viewInterface.GetState_CursorClickPositionX(),
                Y = viewInterface.GetState_CursorClickPositionY(),
            };

            ISchHitTest hitTest = CreateAccessibleHitTest(testLocation);
            hitTest.RemoveNonSelectableObjects();

            IGraphicalObject hitObject = hitTest.GetObject_AskUserIfAmbiguous();
            if (hitObject is null)
            {
                return;
            }

            switch (hitObject.GetState_ObjectId())
            {
                case TObjectId.eDocumentHeader_SCH:
                case TObjectId.eSheet:
                case TObjectId.eDocumentHeader_SchLib:
                case TObjectId.eSchLib:
                case TObjectId.eImageContainer:
                    {
                        IPPUtils.ShowDocumentPropertiesPanel();
                        break;
                    }

                case TObjectId.eCommentThread:
                    {
                        IPPUtils.ShowCommentPanel();
                        break;
                    }

                default:
                    {
                        if (hitObject != GetData() && !hitObject.GetState_Selection())
                        {
                            ISelectedObjects selectedObjectsSet = SchDocument.GetState_SelectedObjects();
                            selectedObjectsSet.BeginUpdate();
                            try
                            {
                                selectedObjectsSet.Clear();
                                hitObject.SetState_Selection(true);
                            }
                            finally
                            {
                                selectedObjectsSet.EndUpdate();
                            }
                        }

                        IPPUtils.ShowPropertiesPanelModalDialog(hitObject);
                        
                        break;
                    }
            }
        }

        #region Clipboard
        /// <summary>
        /// Does nothing unless the server module is an ISchClipboard, and with an empty selection
        /// it copies only when the add-template-to-clipboard preference is on. With ClipboardMode
        /// set to ClipboardRing, the selection is copied into the wrapper returned by
        /// ClipboardRing_AddSchClipboard, which then copies to the module clipboard. The using
        /// declaration disposes that wrapper when the branch ends.
        /// </summary>
        public void Copy(IServerDocumentView view, StringBuilder parametersString)
        {
            if (GetServerModule() is ISchClipboard sch)
            {
                if(SchDocument.GetState_SelectedObjects().Count() == 0 && !Preferences.Instance.Get_AddTemplateToClipBoard())
                {
                    return;
                }

                if (ParameterUtils.ParameterExistsAndEquals(ParameterUtils.ParseParametersStateString(parametersString.ToString()), "ClipboardMode", "ClipboardRing"))
                {
                    using ComWrapperExt<ISchClipboardWrapper> wrapper = ClipboardRing_AddSchClipboard();
                    wrapper.Value.DoSelectionCopy(this, view, parametersString, false, false);
                    wrapper.Value.CopyTo(sch);
                }
                else
                {
                    sch.DoSelectionCopy(this, view, parametersString, false, false);
                }
            }
        }

        /// <summary>
        /// Stops early, in order, on an empty selection, on a declined locked-object confirmation,
        /// and on a server module that is not an ISchClipboard; only then is the selection cut.
        /// </summary>
        public void Cut(IServerDocumentView view, StringBuilder parametersString)
        {
            if (SchDocument.GetState_SelectedObjects().Count() == 0)
            {
                return;
            }

            if (!DocumentUtils.ConfirmUserSelectedLockedObjects(SchDocument, false, false))
            {
                return;
            }

            if (GetServerModule() is ISchClipboard sch)
            {
                sch.DoSelectionCut(this, view, parametersString, true);
            }
        }
        #endregion
        
        /// <summary>
        /// Both interface checks must pass and the user must confirm any locked selected objects
        /// before the selection is cleared between InitProcess and ResetProcess. The redraw happens
        /// only for a graphical view.
        /// </summary>
        public void Clear(IServerDocumentView view, StringBuilder parameters)
        {
            if (GetServerModule() is not ISCHServerInterface sch)
            {
                return;
            }

            if (sch is not ISchClipboard schClipboard)
            {
                return;
            }

            if (!ConfirmUserSelectedLockedObj(SchDocument))
            {
                return;
            }

            sch.InitProcess();
            schClipboard.DoSelectionClear(this);
            sch.ResetProcess();

            if (view is ISCH_GraphicalViewInterface graphicalInterface)
            {
                graphicalInterface.Redraw();
            }
        }

        #region Crossprobe
        public void CrossProbeNotify(IServerDocumentView view, StringBuilder parameters)
        {
            Dictionary<string, string> parametersMap = ParameterUtils.ParseParametersStateString(parameters.ToString());
            if (!parametersMap.TryGetValue("Kind", out string kindString))
            {
                return;
            }

            // The kind match is case-insensitive. Kinds other than these three go to the document
            // kind's own handler.
            if (kindString.Equals("ERCOBJECT", StringComparison.OrdinalIgnoreCase) || 
                kindString.Equals("SYNCOBJECT", StringComparison.OrdinalIgnoreCase) ||
                kindString.Equals("UPGRADEOBJECT", StringComparison.OrdinalIgnoreCase))
            {
                CrossProbeNotifyForErcObjects(view, parametersMap);
                return;
            }
            CrossProbeNotifyForOther(kindString, view, parametersMap);
        }

        /// <summary>
        /// A cross-probe of another kind; a document kind that handles one overrides this.
        /// </summary>
        protected virtual bool CrossProbeNotifyForOther(string kind, IServerDocumentView view, Dictionary<string, string> parametersMap)
        {
            return false;
        }

        /// <summary>
        /// Only notifications whose target matches this document's file name from
        /// PathHelper.GetFileName, ignoring case, and that carry a SchHandle are handled. The
        /// document is undimmed and all selection cleared before the handle's unique id is passed
        /// on. The in-highlight flag on the server module is set only for that call and reset in
        /// finally. If the internal handler returns false, the full update and the mini-viewer
        /// refresh are skipped.
        /// </summary>
        private void CrossProbeNotifyForErcObjects(IServerDocumentView view, Dictionary<string, string> parametersMap)
        {
            // Verify update applies to our document
            if (!parametersMap.TryGetValue("TargetFilename", out string targetFileName) ||
                !targetFileName.Equals(PathHelper.GetFileName(GetDocumentName()), StringComparison.OrdinalIgnoreCase) ||
                !parametersMap.TryGetValue("SchHandle", out string objectHandle))
            {
                return;
            }

            // server object (for object message) can't be null
            if (GetServerModule() is not ISCHServerInterface serverModule)
            {
                return;
            }

            SchDocument.SetState_Dimmed(false);

            CreateObjectSelector(view).DeSelectAll(true);

            bool isLogicalSignal = ParameterUtils.ParameterExistsAndEquals(parametersMap, "IsLogicalSignal", "True");

            serverModule.SetState_InHighlightDocument(true);
            try
            {
                // DecodeHandle yields two parts; only the unique id is used, and the first part is
                // discarded.
                SchDataUtils.DecodeHandle(objectHandle, out _, out string uniqueId);
                if (!CrossProbeNotifyForErcObjectsInternal(uniqueId, parametersMap, isLogicalSignal, targetFileName))
                {
                    return;
                }
            }
            finally
            {
                serverModule.SetState_InHighlightDocument(false);
            }

            // refresh this document to view ERC markers
            SchDocument.GetState_ViewNotifier().Notify_FullUpdate();

            // refresh the mini view if it exists
            using ComWrapperExt<ISchMiniViewer> wrapper = new(serverModule.GetInterface_MiniViewer(), serverModule, false);
            ISchMiniViewer miniViewer = wrapper.Value;
            if (miniViewer is null)
            {
                return;
            }
            else
            {
                miniViewer.Refresh(this);
            }
        }
        #endregion

        #region Eco
        /// <summary>
        /// Returns false only for parameters named Comment or Description, ignoring case; any other
        /// parameter and every non-parameter object return true. Example: a parameter named
        /// description gives false, one named Value gives true, and any non-parameter object gives
        /// true.
        /// </summary>
        private static bool CheckParamForDelete(IGraphicalObject graphicalObject)
        {
            return graphicalObject is not ISchParameter schParameter || !(
                string.Equals(schParameter.GetState_Name(), "Comment", StringComparison.OrdinalIgnoreCase)
                || string.Equals(schParameter.GetState_Name(), "Description", StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
