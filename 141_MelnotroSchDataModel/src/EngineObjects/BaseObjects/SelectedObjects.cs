/*
 * Keeps the current selection of graphical objects for one schematic document and passes each
 * change on to painting, view notifications, harness highlighting, logging and analytics tracking.
 * Selected objects are held twice: a hash set for membership and a list in selection order, which
 * drives indexing, counting and the centre point. Calls to BeginUpdate and EndUpdate nest through
 * a counter. While the counter is above zero, Add and DeleteItem only set flags and queue objects.
 * The outermost EndUpdate then repaints the difference against the snapshot taken at the outermost
 * BeginUpdate and sends the queued notifications as one batch. Outside a batch each change is
 * painted and notified at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HarnessHighlighter;
using Melnotro.Sch.DataModel.ObjectDraggerExtended;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.RecordReplayTool;
using NLog;
using RT_AnalyticsSch;
using RT_ProductFeatureInterfaces;
using RT_SafeInterfaceList;
using SCHInterfaces;
using rt_basic;
using RtSchematicExt = Melnotro.Sch.DataModel.Utils.RtSchematicExt;

namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects
{
    public class SelectedObjects : ISelectedObjects
    {
        /// <summary>
        /// Feature flag read from the IoC container on first use, then shared by every instance for
        /// the rest of the process.
        /// </summary>
        private static bool? _advancedNetStaggering;
        private static bool AdvancedNetStaggering => _advancedNetStaggering ??= IoCProvider.Resolve<ISchematicFeatures>()
                                                                                             .AdvancedNetStaggering();

        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const int InvalidCentrePointCoord = -1;
        private const int ArrowCursor = 0;

        /// <summary>
        /// Snapshot of the ordered list taken by the outermost BeginUpdate. EndUpdate compares
        /// against it to find objects to repaint, and TrackSelection uses it to tell whether a
        /// selection was just emptied.
        /// </summary>
        private readonly List<IGraphicalObject> _oldSelection;
        /// <summary>
        /// Objects whose selection flag changed while a batch was open, waiting to be sent as view
        /// notifications by NotifyBatchChangedSelections.
        /// </summary>
        private readonly List<IGraphicalObject> _changedSelections;
        /// <summary>
        /// Selection in the order objects were added; At, Count, logging and the centre point all
        /// read from this list.
        /// </summary>
        private readonly List<IGraphicalObject> _sortedList;

        /// <summary>
        /// Membership set that feeds the drag strategy, harness highlighting and analytics
        /// tracking; Clear and Delete remove from it as well.
        /// </summary>
        private readonly HashSet<IGraphicalObject> _selectedList;

        private readonly ISchDocument _document;
        private readonly ISelectionTracker _selectionTracker;
        private readonly ISchematicUserActivitiesTracker _schematicUserActivitiesTracker;

        private int _updateCount;
        /// <summary>
        /// Set by selection changes; GetStateCentrePoint measures the bounding box again only while
        /// this is true.
        /// </summary>
        private bool _centreIsDirty;
        private TLocation _centrePoint;
        private bool _forceSelectionChangedNotify;
        private bool _isTracking;
        private DragStrategyController _dragStrategy;

        public DragStrategyController DragStrategy
        {
            // Created on first access and enabled according to the feature flag.
            get
            {
                if (_dragStrategy != null)
                    return _dragStrategy;

                _dragStrategy = new DragStrategyController();
                _dragStrategy.SetIsEnabled(AdvancedNetStaggering);
                return _dragStrategy;
            }
        }

        public SelectedObjects(ISchDocument document)
        {
            _document = document;
            _updateCount = 0;
            _oldSelection = new List<IGraphicalObject>();
            _sortedList = new List<IGraphicalObject>();
            _changedSelections = new List<IGraphicalObject>();
            InvalidateCentrePoint();
            _centreIsDirty = false;
            _forceSelectionChangedNotify = false;
            _selectedList = new HashSet<IGraphicalObject>();

            // Analytics is optional; when it is absent both trackers stay null, and every later
            // use goes through a null-conditional call.
            var analyticsSch = IoCProvider.ResolveOptional<IAnalyticsSch>();
            if (analyticsSch != null)
            {
                _selectionTracker = analyticsSch.SelectionTracker();
                _schematicUserActivitiesTracker = analyticsSch.SchematicUserActivitiesTracker();
            }
        }

        private bool IsImmediateUpdate => _updateCount == 0;

        private void InvalidateCentrePoint()
        {
            _centrePoint.X = InvalidCentrePointCoord;
            _centrePoint.Y = InvalidCentrePointCoord;
        }

        public void BeginUpdate()
        {
            // Only the outermost call takes the snapshot, so nested batches are compared against
            // the selection as it was before the whole batch began.
            if (_updateCount == 0)
            {
                _oldSelection.Clear();
                _oldSelection.AddRange(_sortedList);
            }

            _updateCount++;
        }

        public void EndUpdate()
        {
            // Hands the selection to the drag strategy before the counter drops, so objects added
            // during the batch are known to it.
            if (DragStrategy.IsEnabled && DragStrategy.IsObjectSelectorActive)
            {
                foreach (var graphicalObject in _selectedList)
                {
                    _dragStrategy.AddSelectedIfNotAddedPreviously(graphicalObject);
                }
            }

            // Guarded so the counter cannot go below zero.
            if (_updateCount > 0)
                _updateCount--;

            // Only the outermost EndUpdate flushes, in this order: repaint the difference, refresh
            // harness highlighting, send queued notifications, then log and track.
            if (IsImmediateUpdate)
            {
                InvalidateUpdatedObjects();
                HarnessHighlighter.Refresh(_document);
                NotifyBatchChangedSelections();
                LogSelection();
                TrackSelection();
            }
        }

        private void InvalidateUpdatedObjects()
        {
            // Objects in either set but not both are the ones whose look changed; old {A,B} and
            // new {B,C} repaint only A and C.
            var selected = new HashSet<IGraphicalObject>(_sortedList);
            selected.ExceptWith(_oldSelection);

            var deselected = new HashSet<IGraphicalObject>(_oldSelection);
            deselected.ExceptWith(_sortedList);

            var ignoredContainers = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent,
                                                   Rt_Schematic.TObjectId.eHarnessConnector,
                                                   Rt_Schematic.TObjectId.eSignalHarness,
                                                   Rt_Schematic.TObjectId.eSheetSymbol,
                                                   Rt_Schematic.TObjectId.kObjectDeviceSheetSymbol);

            // An object inside a container repaints through that container. When the container is
            // one of the listed kinds, or there is none, only the object itself is repainted.
            foreach (var graphicalObject in selected.Concat(deselected))
            {
                var owner = graphicalObject.GetState_GraphicalContainer();
                if (owner != null &&
                    !ignoredContainers.ContainsValue(owner.GetState_ObjectId()))
                {
                    owner.GraphicallyInvalidate();
                }
                else
                {
                    graphicalObject.GraphicallyInvalidate();
                }
            }
        }

        private void NotifyBatchChangedSelections()
        {
            var viewNotifier = _document.GetState_ViewNotifier();
            // The notifications are bracketed by begin/end update and by the fast cross-select
            // batch markers, so the view receives them as one change.
            viewNotifier.Notify_BeginUpdate();
            viewNotifier.Notify_BatchFastCrossSelectBegin();

            foreach (var graphicalObject in _changedSelections)
            {
                viewNotifier.Notify_SelectionChanged(graphicalObject);
                // Any real notification satisfies a pending forced one, so the null notification
                // below goes out only when nothing was queued.
                _forceSelectionChangedNotify = false;
            }
            _changedSelections.Clear();

            if (_forceSelectionChangedNotify)
            {
                viewNotifier.Notify_SelectionChanged(null);
                _forceSelectionChangedNotify = false;
            }
            viewNotifier.Notify_BatchFastCrossSelectEnd();

            viewNotifier.Notify_EndUpdate();
        }

        public void SingleObject(IGraphicalObject g)
        {
            // Clear runs its own batch, so the old selection is flushed before Add works on the
            // empty selection.
            Clear();
            Add(g);
        }

        public void Add(IGraphicalObject g)
        {
            var doc = g?.GetOwnerDocumentExt();
            // Returns without change in any of these cases: g is null or outside a container, g
            // belongs to another document, or g is already selected directly or through its
            // container. It also returns when g is of a non-selectable kind, sits directly on the
            // sheet, is not editable in the current view, or is refused by the selection filter.
            if (doc == null ||
                !g.GetState_IsInContainer() ||
                doc != _document ||
                IncludesObjOrOwnerGroup(g) ||
                Rt_Schematic.Consts.cNonSelectableObjects.Contains(g.GetState_ObjectId()) ||
                g.GetState_Container().GetState_ObjectId() == Rt_Schematic.TObjectId.eSheet ||
                !doc.IsEditableInCurrentView(g) ||
                !IsSelectionAllowed(g))
                return;

            _selectedList.Add(g);

            RecordReplayToolUtils.AddRecord("SELECTED", g);

            if (IsImmediateUpdate)
            {
                HarnessHighlighter.Refresh(_document);
            }

            MarkCentrePointAsDirty();

            // Selecting a container deselects any of its direct children already in the ordered
            // list. Walking backwards keeps RemoveAt from shifting entries not yet visited.
            if (g.ObjectsCount() != 0)
            {
                for (var i = _sortedList.Count - 1; i >= 0; i--)
                {
                    if (_sortedList[i]?.GetState_Container() != null &&
                        _sortedList[i].GetState_Container() == g)
                    {
                        _sortedList[i].SetState_SelectionFlag(false);
                        if (IsImmediateUpdate)
                        {
                            _sortedList[i].GraphicallyInvalidate();
                            doc.GetState_ViewNotifier().Notify_SelectionChanged(_sortedList[i]);
                        }
                        else
                            _changedSelections.Add(_sortedList[i]);
                        _sortedList.RemoveAt(i);
                    }
                }
            }

            // New objects go to the end, which keeps the list in selection order.
            _sortedList.Add(g);
            g.SetState_SelectionFlag(true);
            if (IsImmediateUpdate)
            {
                g.GraphicallyInvalidate();
                doc.GetState_ViewNotifier().Notify_SelectionChanged(g);
                LogSelection();
                TrackSelection();
            }
            else
                _changedSelections.Add(g);
        }

        /// <summary>
        /// Touches only the ordered list and the flag; callers decide whether the hash set changes
        /// too.
        /// </summary>
        private void DeleteItem(IGraphicalObject g)
        {
            MarkCentrePointAsDirty();

            _sortedList.Remove(g);
            g.SetState_SelectionFlag(false);
            if (IsImmediateUpdate)
            {
                // changed to handle changing a component in a comp document while debugging in visual studio.
                // object id is 0 which give an exception.
                if (g.GetState_ObjectId() != Rt_Schematic.TObjectId.kObjectComponentStandAlone)
                    g.GraphicallyInvalidate();
                _document.GetState_ViewNotifier().Notify_SelectionChanged(g);
                LogSelection();
                TrackSelection();
            }
            else
                _changedSelections.Add(g);
        }

        private void LogSelection()
        {
            if (!Logger.IsInfoEnabled)
                return;

            if (_sortedList.Count == 0)
            {
                Logger.Info($"Selection cleared");
                return;
            }

            // The capacity is a rough estimate. The last two characters, a trailing comma and
            // space, are cut off, so ids A and B give "Selection changed (2): A, B".
            var selectionDescription = new StringBuilder(10 * _sortedList.Count + 40);
            selectionDescription.Append("Selection changed (");
            selectionDescription.Append(_sortedList.Count);
            selectionDescription.Append("): ");

            foreach (var graphicalObject in _sortedList)
            {
                selectionDescription.Append(graphicalObject.GetState_UniqueId());
                selectionDescription.Append(", ");
            }

            Logger.Info(selectionDescription.ToString(0, selectionDescription.Length - 2));
        }

        private void TrackSelection()
        {
            if (_isTracking)
            {
                // An active tracking session ends when the selection at the last batch start was
                // non-empty and the selection is now empty.
                if (_oldSelection.Count != 0 && _selectedList.Count == 0)
                {
                    _isTracking = false;
                    _schematicUserActivitiesTracker?.PlaceModifyEnd();
                }
            }

            if (_selectedList.Count == 0)
                return;

            // Tracking runs only while every selected object has the same object id; a mixed
            // selection ends any active session and returns.
            var firstObjectId = _selectedList.First().GetState_ObjectId();
            if (_selectedList.Count > 1 && _selectedList.Any(g => firstObjectId != g.GetState_ObjectId()))
            {
                if (_isTracking)
                {
                    _isTracking = false;
                    _schematicUserActivitiesTracker?.PlaceModifyEnd();
                }
                return;
            }

            // With no tracker, tracking stays off.
            _isTracking = _schematicUserActivitiesTracker?.PlaceModifyStart((int)firstObjectId) ?? false;
        }

        public void Delete(IGraphicalObject g)
        {
            // The two collections are checked separately, so an object held in only one of them is
            // still removed from it.
            if (_sortedList.Contains(g))
                DeleteItem(g);

            if (_selectedList.Contains(g))
            {
                _selectedList.Remove(g);

                RecordReplayToolUtils.AddRecord("DESELECTED", g);
                HarnessHighlighter.Refresh(_document);
            }
        }

        public bool Includes(IGraphicalObject g)
        {
            return _sortedList.Contains(g);
        }

        public bool IncludesObjOrOwnerGroup(IGraphicalObject g)
        {
            // True when g itself or its direct container is selected; Add relies on this to refuse
            // children of a selected container.
            return Includes(g) || Includes(g?.GetState_Container() as IGraphicalObject);
        }

        public void Clear()
        {
            // The deselect bracket opened here is closed in the outer finally, even when clearing
            // throws.
            _selectionTracker?.DeselectBegin();
            _selectionTracker?.SetSelectionScope(TSelectionScope.kDeselectAll);
            try
            {
                // MUST do this first because if selection is cleared via any other Notify_SelectionChanged notification,
                // none of the selected objects will get their root nodes invalidated (owing to the way IterateRootNodes works,
                // since it skips over the object when it hits the point where RefCount becomes 0).
                DragStrategy.DeSelectAll();

                foreach (var graphicalObject in _selectedList)
                {
                    RecordReplayToolUtils.AddRecord("DESELECTED", graphicalObject);
                }

                _selectedList.Clear();

                MarkCentrePointAsDirty();
                BeginUpdate();
                try
                {
                    // Above 50 objects, the flags are reset and queued in one pass instead of
                    // calling DeleteItem on each object. List.Remove searches from the front, so
                    // removing the last item each time grows quadratically. Both paths run inside
                    // the batch, so EndUpdate sends their notifications together.
                    if (_sortedList.Count > 50)
                    {
                        foreach (var gObj in _sortedList)
                        {
                            gObj.SetState_SelectionFlag(false);
                            _changedSelections.Add(gObj);
                        }

                        _sortedList.Clear();
                    }
                    else
                    {
                        while (_sortedList.Count > 0)
                            DeleteItem(_sortedList[^1]);
                    }
                }
                finally
                {
                    EndUpdate();
                }

                HarnessHighlighter.Refresh(_document);
            }
            finally
            {
                _selectionTracker?.DeselectEnd();
                // The inner BeginUpdate snapshot still holds the cleared objects, so an active
                // tracking session ends here when anything had been selected.
                TrackSelection();
            }
        }

        public int Count()
        {
            return _sortedList.Count;
        }

        public int CountWithoutSchematicBlocksObjects()
        {
            return _sortedList.Count(item => !item.IsOnSchematicBlock());
        }

        public IGraphicalObject At(int index)
        {
            // Out-of-range indexes return null instead of throwing.
            if (index >= 0 && index < _sortedList.Count)
                return _sortedList[index];
            return null;
        }

        public void GetState(ISafeInterfaceList list)
        {
            list.Clear_ISafeInterfaceList();
            foreach (var graphicalObject in _sortedList)
                list.Add_ISafeInterfaceList(graphicalObject);
        }

        public int GetState_AppropriateCursor(int x, int y, IHitTestResult hitTestObj)
        {
            using var pHitTestResult = new ComWrapper<IHitTestResult>(hitTestObj);

            // With more than 10 objects selected, hit testing is skipped and the arrow cursor is
            // returned.
            if (Count() > 10)
                return ArrowCursor;

            var count = Count();
            // The first selected object whose hit result maps to a non-zero cursor decides the
            // cursor; if none does, the arrow cursor is used.
            for (var i = 0; i < count; i++)
            {
                var hitTestResult = pHitTestResult.Value.GetState_HitTestResult(At(i), x, y);
                if (RtSchematicExt.HitTestResultToCursor(hitTestResult) != 0)
                    return RtSchematicExt.HitTestResultToCursor(hitTestResult);
            }

            return ArrowCursor;
        }

        public void MarkCentrePointAsDirty()
        {
            _centreIsDirty = true;
        }

        public TLocation GetStateCentrePoint()
        {
            if (_centreIsDirty)
            {
                if (_sortedList.Count > 0)
                {
                    // Centre of the bounding rectangle of the selection and its children, found by
                    // integer division: x1 0 and x2 250 give 125.
                    Basic.TCoordRect rect = new BrAllSelectedObjectsAndTheirChildrenForPainting(_document).Calculate();
                    _centrePoint.X = (rect.x1 + rect.x2) / 2;
                    _centrePoint.Y = (rect.y1 + rect.y2) / 2;

                    // Canonicalize the location to the current snap grid, if enabled
                    //
                    if (_document.GetState_SnapGridOn())
                    {
                        // Subtracting the remainder moves the point to a grid line toward zero.
                        // With grid 100, 125 becomes 100. -125 becomes -100, because C# % keeps
                        // the sign of the dividend.
                        var snapGrid = _document.GetState_SnapGridSize();
                        _centrePoint.X -= _centrePoint.X % snapGrid;
                        _centrePoint.Y -= (_centrePoint.Y % snapGrid);
                    }
                }
                else
                {
                    // An empty selection reports the -1, -1 sentinel.
                    InvalidateCentrePoint();
                }
                _centreIsDirty = false;
            }
            return _centrePoint;
        }

        public bool IsSelectionAllowed(IGraphicalObject g)
        {
            return _document.GetState_SelectionFilter().IsSelectionAllowed(g);
        }

        public void ForceSelectionChangedNotify()
        {
            // The next batch flush sends one null selection-changed notification even if no object
            // changed.
            _forceSelectionChangedNotify = true;
        }
    }
}
