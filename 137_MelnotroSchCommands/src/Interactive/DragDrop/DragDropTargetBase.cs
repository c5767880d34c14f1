/*
 * Drives the interactive placement of a schematic component dragged onto a document, through the
 * document's shared global component. A subclass loads the dragged symbol into that component, for
 * example through BeginDragIntegratedComponent during HandleEnter. HandleDragOver then moves the
 * component to the grid-snapped cursor and draws it through ExportToScreenInvert, and registered
 * key handlers flip or rotate it through ChangeDragDropComponent. The view, editor and command
 * runner are captured once in the constructor, and the drag handlers return early through
 * InvalidState when any of them is gone or a command is running. A replica of the global
 * component, saved when a symbol is loaded, is written back by FinishCommand on drop, in
 * DragLeavePostProcess and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.PanePersistentData;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Classes.Utils.Extensions;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.Commands.Interactive.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Basic;
using rt_basic;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_DragDrop;
using RT_PerformanceAnalytics;
using RT_ProductFeatureInterfaces;
using RT_ProductInterfaces;
using RT_SafeInterfaceList;
using SCH;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    /// <summary>
    /// Subclasses supply the symbol-state flags and the enter, leave and drop steps, while the
    /// public Handle methods are the IDragDropTarget entry points that call those hooks in a fixed
    /// order.
    /// </summary>
    public abstract class DragDropTargetBase : IDragDropTarget, IDisposable
    {
        /// <summary>
        /// ChangeDragDropComponent acts only when DragMode is IntegratedComponent, which
        /// BeginDragIntegratedComponent sets after a component has loaded; a new target starts as
        /// Unspecified.
        /// </summary>
        public enum DragVaultComponentMode
        {
            Unspecified,
            IntegratedComponent,
            DeviceSheet
        }

        /// <summary>
        /// Created for each drag in InitDragDropHandlers and set back to null by
        /// FinishDragDropHandlers, so HandleKeyPress reports false outside an entered drag.
        /// </summary>
        private EventHandlersList eventHandlersList;
        /// <summary>
        /// Replica of the global component, taken by BeginDragIntegratedComponent when none is
        /// held; FinishCommand restores from it, destroys it and clears it.
        /// </summary>
        private ISchComponent saveSchComponent;
        /// <summary>
        /// DateTime.MinValue means no start time is known, and HandleDragEnter then skips the
        /// analytics report.
        /// </summary>
        private DateTime startTime;


        public ISchDocument SchDocument { get; }

        public ISCHPainter Painter { get; }

        /// <summary>
        /// For View access, because views get invalidated when a DO is destroying.
        /// </summary>
        public ISCH_GraphicalViewInterface SchView { get; private set; }

        /// <summary>
        /// For View access, because views get invalidated when a DO is destroying.
        /// </summary>
        public IObjectGraphicalEditor ObjectEditor { get; private set; }

        /// <summary>
        /// For View access, because views get invalidated when a DO is destroying.
        /// </summary>
        public ICmdRunner CmdRunner { get; private set; }


        public DragVaultComponentMode DragMode { get; protected set; }


        public TPlacementSource PlacementSource { get; protected set; }


        /// <summary>
        /// Cached by GetGlobalComponent; this is the object that is moved, drawn and rewritten
        /// during the drag.
        /// </summary>
        protected ISchComponent GlobalComponent { get; set; }

        /// <summary>
        /// Only written through RememberDocumentKind, and HandleDragDrop sets it to an empty string
        /// when placement is refused.
        /// </summary>
        protected string DocumentKind { get; private set; }


        protected abstract bool GetBoundingRectangle(IDragDropObject dragDropObject, out TCoordRect br);

        /// <summary>
        /// HandleDragOver does nothing until this reports true; BeginDragIntegratedComponent sets
        /// it once the symbol is in the global component.
        /// </summary>
        protected abstract bool GetSymbolLoaded(IDragDropObject dragDropObject);

        protected abstract void SetSymbolLoaded(IDragDropObject dragDropObject, bool loaded);

        /// <summary>
        /// Tells ChangeDragDropComponent whether an image is on screen that must be erased before
        /// the component changes; HandleDragOver sets it after drawing.
        /// </summary>
        protected abstract bool GetSymbolDrawn(IDragDropObject dragDropObject);

        protected abstract void SetSymbolDrawn(IDragDropObject dragDropObject, bool drawn);


        /// <summary>
        /// Returning false makes HandleDragEnter set the cancel flag on the drag object; an
        /// implementation may also set startTime and PlacementSource here, which the analytics step
        /// after it reads.
        /// </summary>
        protected abstract bool HandleEnter(IDragDropObject dragDropObject, IServerDocumentView serverDocumentView);

        protected abstract void HandleLeave(IDragDropObject dragDropObject);

        protected abstract void HandleDrop(IDragDropObject dragDropObject);


        /// <summary>
        /// The view, editor and runner are taken once here from the document's first graphical view
        /// and kept until Dispose releases them.
        /// </summary>
        protected DragDropTargetBase(ISchDocument schDocument, ISCHPainter painter)
        {
            SchDocument = schDocument;
            Painter = painter;

            // Both start unspecified, and HandleDragEnter resets PlacementSource again on each
            // enter.
            DragMode = DragVaultComponentMode.Unspecified;
            PlacementSource = TPlacementSource.Unspecified;

            SchView = schDocument.ServerDocument().GetFirstGraphicalView();
            ObjectEditor = SchView.ObjectEditor();
            CmdRunner = SchView.CmdRunner();
        }

        protected virtual void SetupFromPlacementParameters(Dictionary<string, string> parameters)
        {
        }

        /// <summary>
        /// True when any captured view object is missing (for example after Dispose), the document
        /// is not in an editor view, or the command runner is busy; every public drag handler
        /// except HandleKeyPress and HandleDragCancel checks it first.
        /// </summary>
        protected bool InvalidState()
        {
            return
                SchView == null ||
                SchDocument == null ||
                ObjectEditor == null ||
                CmdRunner == null ||
                !SchDocument.IsInEditorView() || CmdRunner.HasRunningProcess();
        }

        /// <summary>
        /// Nothing is sent once SchView is null.
        /// </summary>
        protected void ExportToScreenInvert(IGraphicalObject component)
        {
            ExportToScreenNotification notification = new ExportToScreenNotification(component);
            SchView?.ReceiveNotification(notification);
        }

        /// <summary>
        /// Fetched lazily from the objects factory for the document's unit system and then cached;
        /// while SchDocument is null or the factory returns something that is not an ISchComponent,
        /// the result stays null and is requested again on the next call.
        /// </summary>
        protected virtual IGraphicalObject GetGlobalComponent()
        {
            if (GlobalComponent == null && SchDocument != null)
            {
                GlobalComponent = ObjectsFactory.Instance.GetGlobalObject(
                    TObjectId.eSchComponent, SchDocument.GetState_UnitSystem()) as ISchComponent;
            }

            return GlobalComponent;
        }

        #region Handle DragDrop event

        /// <summary>
        /// A drag object that carries no parameters leaves the start time unknown; otherwise its
        /// parameter string is parsed into a dictionary and searched for StartTime.
        /// </summary>
        protected void LookupStartTimeFromDragDrop(IDragDropObject dragDropInfo)
        {
            if (!(dragDropInfo is IDragDropObjectParameters dragDropObjectParameters))
            {
                startTime = DateTime.MinValue;
                return;
            }

            var parameters = ParameterUtils.ParseParametersStateString(
                dragDropObjectParameters.GetAsString());

            LookupStartTimeFromParams(parameters);
        }

        /// <summary>
        /// A missing or unparsable StartTime value resets the time to MinValue rather than keeping
        /// an earlier one.
        /// </summary>
        protected void LookupStartTimeFromParams(Dictionary<string, string> parameters)
        {
            if (parameters.TryGetValue("StartTime", out var startTimeString) &&
                DateTime.TryParse(startTimeString, out var time))
            {
                startTime = time;
                return;
            }

            startTime = DateTime.MinValue;
        }

        /// <summary>
        /// The document kind is compared case-insensitively, so for example intlibrary matches
        /// INTLIBRARY and gives IntegratedComponentLibrary; an unrecognized or missing kind gives
        /// Unspecified.
        /// </summary>
        protected TPlacementSource LookupPlacementSource(string sourceLibraryName)
        {
            var documentKind = Melnotro.Sch.Base.Utils.ClientUtils.Instance.GetDocumentKindFromDocumentPath(sourceLibraryName, null);
            var comparer = StringComparer.OrdinalIgnoreCase;

            if (comparer.Equals(documentKind, "DATABASELIB") ||
                comparer.Equals(documentKind, "SVNDATABASELIB"))
            {
                return TPlacementSource.DatabaseLibrary;
            }

            if (comparer.Equals(documentKind, "INTLIBRARY"))
            {
                return TPlacementSource.IntegratedComponentLibrary;
            }

            if (comparer.Equals(documentKind, "SCHLIB"))
            {
                return TPlacementSource.LocalComponentLibrary;
            }

            return TPlacementSource.Unspecified;
        }

        /// <summary>
        /// Refused placement shows the No cursor even when the state is invalid, since that check
        /// comes first; otherwise, once a symbol is loaded, the global component is moved to the
        /// snapped cursor position and drawn inside one screen-update bracket, and the symbol is
        /// marked drawn.
        /// </summary>
        public virtual void HandleDragOver(IDragDropObject dragDropInfo)
        {
            if (dragDropInfo == null)
            {
                return;
            }

            if (!PlacementOnDocumentAllowed())
            {
                SetCursor(dragDropInfo, Cursors.No);
                return;
            }

            if (InvalidState())
            {
                return;
            }

            if (!GetSymbolLoaded(dragDropInfo))
            {
                return;
            }

            SetCursor(dragDropInfo, Cursors.Arrow);

            // The logical cursor is refreshed before GetStateDragLocation reads the cursor
            // coordinates.
            SchView?.UpdateLogicalCursorPosition();

            IGraphicalObject component = GetGlobalComponent();
            var dragLocation = GetStateDragLocation(component);

            SchView.BeginScreenUpdate(true);
            try
            {
                component.MoveToXY(dragLocation.X, dragLocation.Y);
                // Highlight spots are recomputed for the new position before the component is
                // exported to the screen.
                SchDocument.SetState_HighlightedSpotsArrays(component);
                ExportToScreenInvert(component);
            }
            finally
            {
                SchView.EndScreenUpdate();
            }

            SetSymbolDrawn(dragDropInfo, true);
        }

        /// <summary>
        /// A refused drop only clears the remembered document kind, restores the arrow cursor and
        /// ends the process. A normal drop runs the subclass drop first and only then drops the key
        /// handlers, clears the shared hot-spot arrays and restores the saved global component.
        /// </summary>
        public void HandleDragDrop(IDragDropObject dragDropInfo)
        {
            if (InvalidState() || dragDropInfo == null)
            {
                return;
            }

            if (!PlacementOnDocumentAllowed())
            {
                RememberDocumentKind(string.Empty);
                SetCursor(dragDropInfo, Cursors.Arrow);
                PostProcess();
                return;
            }

            HandleDrop(dragDropInfo);
            FinishDragDropHandlers();
            ResetHotSpots();
            FinishCommand();
        }

        public void HandleDragEnter(IDragDropObject dragDropInfo)
        {
            if (InvalidState() || dragDropInfo == null)
            {
                return;
            }

            // Both are reset so that nothing from a previous drag leaks into the analytics of this
            // one.
            startTime = DateTime.MinValue;
            PlacementSource = TPlacementSource.Unspecified;

            ISCH_DocumentInterface serverDocument = SchDocument.ServerDocument();
            var view = serverDocument.GetFirstGraphicalView();
            // The wrapper is disposed when the using block ends, right after HandleEnter returns.
            using (new ComWrapperExt<ISCH_GraphicalViewInterface>(
                    view, serverDocument))
            {
                if (view is IServerDocumentView serverDocumentView)
                {
                    // Key handlers are installed before HandleEnter, so they exist even when the
                    // enter is cancelled.
                    InitDragDropHandlers();

                    if (!HandleEnter(dragDropInfo, serverDocumentView))
                    {
                        dragDropInfo.SetCancelDragDrop(true);
                    }
                }
            }

            // HandleEnter may already have set the start time; only when it has not is the drag
            // object's parameter string consulted, and with no start time at all the analytics
            // step is skipped.
            if (startTime == DateTime.MinValue)
            {
                LookupStartTimeFromDragDrop(dragDropInfo);
                if (startTime == DateTime.MinValue)
                {
                    return;
                }
            }

            // Built after HandleEnter so that it reflects the PlacementSource the subclass chose.
            var placementFeatureName = global::Melnotro.Sch.Commands.Interactive.Utils.PerformanceAnalytics.BuildPlacementFeatureName(
                "SCH",
                PlacementSource,
                RT_PerformanceAnalytics.TPlacementMode.PlaceInteractive);

            // Elapsed wall-clock milliseconds since the start time, truncated to int; for example,
            // a start 1.5 s ago reports 1500.
            var duration = (DateTime.Now - startTime).TotalMilliseconds;

            global::Melnotro.Dxp.Classes.PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue(
                placementFeatureName,
                (int)duration);
        }

        /// <summary>
        /// Unlike a drop, leaving does not restore the saved global component; a subclass can call
        /// DragLeavePostProcess for that. After the subclass hook, the temporary paint groups are
        /// cleared and the view is invalidated so that it repaints.
        /// </summary>
        public void HandleDragLeave(IDragDropObject dragDropInfo)
        {
            if (InvalidState())
            {
                return;
            }

            HandleLeave(dragDropInfo);

            Painter.ClearTempGroups(true, true, true);

            SchView.Invalidate();
            FinishDragDropHandlers();
            ResetHotSpots();
        }

        /// <summary>
        /// Dispatches to the handler registered for the key and shift state; with no handler list
        /// the key is reported as not handled.
        /// </summary>
        public bool HandleKeyPress(IDragDropObject dragDropInfo, int key, TShiftState shift)
        {
            return eventHandlersList?.CallHandlerByKey(key, shift, dragDropInfo) ?? false;
        }

        public void HandleDragPaint(IDragDropObject dragDropInfo, TMsg msg)
        {
            if (InvalidState())
            {
                return;
            }

            // Only paint messages addressed to this view's own window are handled.
            IntPtr viewHandle = SchView.GetHandle();
            if (msg.Hwnd != viewHandle)
            {
                return;
            }

            // The component is exported once before and once after PaintNow, so the two exports
            // bracket the view's own repaint.
            if (NeedsPaint(dragDropInfo))
            {
                IGraphicalObject component = GetGlobalComponent();
                ExportToScreenInvert(component);
                SchView.PaintNow(msg);
                ExportToScreenInvert(component);
            }
        }

        /// <summary>
        /// Ends the process only when PreProcess started one; the proxy calls this when a drag over
        /// leaves the cancel flag set.
        /// </summary>
        public void HandleDragCancel()
        {
            if (isProcessRunning)
            {
                PostProcess();
            }
        }

        /// <summary>
        /// Returns false when the subclass has no bounding rectangle, which suppresses the exports
        /// around PaintNow.
        /// </summary>
        private bool NeedsPaint(IDragDropObject dragDropInfo)
        {
            TCoordRect br;
            if (!GetBoundingRectangle(dragDropInfo, out br))
                return false;

            int left = Painter.ZoomCorrectCoordX(br.Left);
            int right = Painter.ZoomCorrectCoordX(br.Right);
            int top = Painter.ZoomCorrectCoordY(br.Top);
            int bottom = Painter.ZoomCorrectCoordY(br.Bottom);

            return !(br.Right < left || br.Left > right || br.Top < bottom || br.Bottom > top);
        }

        /// <summary>
        /// Finds where the component would land. It is moved temporarily to the raw cursor, its hot
        /// spots feed GetOffset_ForBestGrid, and it is moved back to its saved location, so the
        /// call leaves the component in place. For example, a cursor at (1000, 2000) with an offset
        /// of (-30, 10) yields (970, 2010). An invalid state yields the default location.
        /// </summary>
        private TLocation GetStateDragLocation(IGraphicalObject component)
        {
            if (InvalidState())
            {
                return default(TLocation);
            }

            var location = component.GetState_Location();
            int cursorX = SchView.GetState_CursorX();
            int cursorY = SchView.GetState_CursorY();

            component.MoveToXY(cursorX, cursorY);
            // The shared array is reset first so that hot spots of earlier objects do not affect
            // the offset.
            IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.HotSpotArray_Object();
            hotSpotArray.Reset();
            hotSpotArray.AddObjectHotSpots(component);
            var offset = SchDocument.GetOffset_ForBestGrid(hotSpotArray, true);
            component.MoveToXY(location.X, location.Y);

            return new TLocation
            {
                X = cursorX + offset.X,
                Y = cursorY + offset.Y
            };
        }

        #endregion Handle DragDrop event

        #region Proxy event handlers

        /// <summary>
        /// Creates a fresh handler list bound to the view and registers the flip and rotate process
        /// ids, plus the edit dialog when the schematic features allow dialogs during interactive
        /// processes; in an invalid state nothing is created and any earlier list is kept.
        /// </summary>
        protected virtual void InitDragDropHandlers()
        {
            if (InvalidState())
            {
                return;
            }

            eventHandlersList = new EventHandlersList(SchView);

            var processId = "@PLSCH:InteractiveXFlip";
            // Each action first computes the snapped location, so it mirrors or rotates about the
            // point where the component is being shown.
            RegisterComponentActionOnEvent(
                processId,
                c =>
                {
                    var location = GetStateDragLocation(c);
                    c.Mirror(location);
                    c.GraphicallyInvalidate();
                });

            // The Y flip is made from a 180-degree rotation followed by the same mirror as the X
            // flip.
            processId = "@PLSCH:InteractiveYFlip";
            RegisterComponentActionOnEvent(
                processId,
                c =>
                {
                    var location = GetStateDragLocation(c);
                    c.RotateBy90(location, TRotationBy90.eRotate180);
                    c.Mirror(location);
                    c.GraphicallyInvalidate();
                });

            processId = "@PLSCH:InteractiveRotate";
            RegisterComponentActionOnEvent(
                processId,
                c =>
                {
                    var location = GetStateDragLocation(c);
                    c.RotateBy90(location, TRotationBy90.eRotateCCW);
                    c.GraphicallyInvalidate();
                });

            processId = "@PLSCH:InteractiveRotateCW";
            RegisterComponentActionOnEvent(
                processId,
                c =>
                {
                    var location = GetStateDragLocation(c);
                    c.RotateBy90(location, TRotationBy90.eRotateCW);
                    c.GraphicallyInvalidate();
                });

            var schFeatures = IoCProvider.Resolve<ISchematicFeatures>();
            if (schFeatures.DialogsInInteractiveProcesses())
            {
                processId = "@PLSCH:InteractiveEditWithDialog";
                RegisterComponentActionOnEvent(
                    processId,
                    c => { c.Import_FromUser(); });
            }
        }

        /// <summary>
        /// Clears five shared hot-spot arrays held by the factory, so the next drag or command
        /// starts without leftover spots.
        /// </summary>
        private static void ResetHotSpots()
        {
            HotSpotArrayFactory.Instance.HotSpotArray_Object().Reset();
            HotSpotArrayFactory.Instance.HotSpotArray_HighlightedHotSpots().Reset();
            HotSpotArrayFactory.Instance.HotSpotArray_HighlightedLineSpots().Reset();
            HotSpotArrayFactory.Instance.HotSpotArray_HighlightedGridSpots().Reset();
            HotSpotArrayFactory.Instance.HotSpotArray_MainHotSpots().Reset();
        }

        /// <summary>
        /// After this, HandleKeyPress returns false until the next InitDragDropHandlers.
        /// </summary>
        private void FinishDragDropHandlers() => eventHandlersList = null;

        /// <summary>
        /// The WinForms cursor handle is passed to the drag object as an unsigned pointer-sized
        /// value.
        /// </summary>
        private static void SetCursor(IDragDropObject dragDropObject, Cursor cursor)
        {
            dragDropObject.SetCursor(new UIntPtr((ulong)cursor.Handle.ToInt64()));
        }

        #endregion Proxy event handlers

        #region Process control

        /// <summary>
        /// Set once PreProcess has reached the process control and cleared by PostProcess;
        /// HandleDragCancel uses it to avoid a PostProcess without a matching PreProcess.
        /// </summary>
        private bool isProcessRunning;

        /// <summary>
        /// Does nothing without a client, a current view or a process control; the view and the
        /// process control are wrapped, and the wrappers are disposed when the calls end.
        /// </summary>
        protected void PreProcess()
        {

            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null)
            {
                return;
            }

            var serverModule = IoCProvider.Resolve<IServerModule>();

            using (var viewWrapper = new ComWrapperExt<IServerDocumentView>(
                    client.GetCurrentView(), client))
            {
                if (viewWrapper.Value != null)
                {
                    var processControl = serverModule?.GetProcessControl();
                    if (processControl != null)
                    {
                        using (var processControlWrapper = new ComWrapperExt<IProcessControl>(processControl, serverModule))
                        {
                            processControlWrapper.Value?.PreProcess(viewWrapper.Value, string.Empty);
                            isProcessRunning = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has the same preconditions as PreProcess; it is also called from a refused drop and from
        /// DragLeavePostProcess.
        /// </summary>
        protected void PostProcess()
        {
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null)
            {
                return;
            }

            var serverModule = IoCProvider.Resolve<IServerModule>();

            using (var viewWrapper = new ComWrapperExt<IServerDocumentView>(
                    client.GetCurrentView(), client))
            {
                if (viewWrapper.Value != null)
                {
                    var processControl = serverModule?.GetProcessControl();
                    if (processControl != null)
                    {
                        using (var processControlWrapper = new ComWrapperExt<IProcessControl>(processControl, serverModule))
                        {
                            processControlWrapper.Value?.PostProcess(viewWrapper.Value, string.Empty);
                            isProcessRunning = false;
                        }
                    }
                }
            }
        }
        #endregion Process control

        #region DragDrop state control

        /// <summary>
        /// Reads library, reference, source library and part id from the parsed drag parameters and
        /// loads the component. It applies database, design-library or indexed parameter overrides,
        /// then model parameter overrides, and copies the result into the global component so
        /// HandleDragOver can draw it. Returns false before touching the global component when the
        /// library path or reference is empty, loading fails, or there is no global component or
        /// view.
        /// </summary>
        protected bool BeginDragIntegratedComponent(
            string parametersString,
            Dictionary<string, string> parameters,
            IDragDropObject dragDropObject)
        {
            parameters.TryGetValue("Library", out var libraryPath);
            // A LibraryPath: prefix (12 characters) marks a relative path. The rest is joined to
            // the directory name returned for the application base directory, or to an empty
            // string when that is null.
            if (libraryPath?.StartsWith(
                    "LibraryPath:",
                    StringComparison.OrdinalIgnoreCase) == true)
            {
                libraryPath = libraryPath.Substring(12);
                libraryPath = System.IO.Path.Combine(
                    System.IO.Path.GetDirectoryName(
                        AppDomain.CurrentDomain.BaseDirectory) ?? string.Empty,
                    libraryPath);
            }

            parameters.TryGetValue("LibReference", out var libReference);

            if (!parameters.TryGetValue("SourceLibraryPath", out var sourceLibraryPath))
            {
                parameters.TryGetValue("SourceLibraryName", out sourceLibraryPath);
            }

            // The part id defaults to 1 only when PartID is absent; a value that is present but
            // unparsable makes int.TryParse write 0.
            int partId = 1;
            if (parameters.TryGetValue("PartID", out var partIdString))
            {
                int.TryParse(partIdString, out partId);
            }

            if (string.IsNullOrEmpty(libraryPath) ||
                string.IsNullOrEmpty(libReference))
            {
                return false;
            }

            var component = IoCProvider.Resolve<ISch_ServerInterface>().LoadComponentFromLibrary(
                libReference, libraryPath) as ISchComponent;
            if (component == null)
            {
                return false;
            }

            // Both are set before the remaining checks, so a later false return still leaves them
            // changed.
            PlacementSource = LookupPlacementSource(
                sourceLibraryPath);
            DragMode = DragVaultComponentMode.IntegratedComponent;
            component.SetState_SourceLibraryName(sourceLibraryPath);

            var placingFromDesignLibrary = false;

            // Placing from a database - TRUE
            if (parameters.TryGetValue("PlacingFromDatabase", out partIdString) &&
                partIdString.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
            {
                // A database placement overrides the source derived from the library path.
                PlacementSource = TPlacementSource.DatabaseLibrary;
                component.SetState_FromDatabaseParameters(parametersString);
            }
            // Placing from a "design/local" library - TRUE
            else if (parameters.TryGetValue("PlacingFromDesignLibrary", out partIdString) &&
                     partIdString.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
            {
                component.PrepareForPlacingFromDesignLibrary(parametersString);
                // A design-library placement later skips ConvertLibraryData_OldToNew.
                placingFromDesignLibrary = true;
            }
            // Overridden parameters
            else
            {
                // Reads ParameterName0 with ParameterValue0, then ParameterName1 with
                // ParameterValue1, and so on, stopping at the first missing name; a missing value
                // or an unknown parameter name only skips that index. For example, names 0, 1 and
                // 3 process 0 and 1 but never reach 3.
                var parameterIndex = 0;
                var parameterIndexString = parameterIndex.ToString();

                while (parameters.TryGetValue("ParameterName" + parameterIndexString, out var parameterName))
                {
                    if (parameters.TryGetValue(
                            "ParameterValue" + parameterIndexString, out var parameterValue))
                    {
                        component.GetState_ParameterByName(parameterName)?.SetState_Text(parameterValue);
                    }

                    ++parameterIndex;
                    parameterIndexString = parameterIndex.ToString();
                }
            }

            // Try setting footprints chosen
            component.TrySetCurrentFootprintFromParameters(parametersString);

            // Overridden model parameters
            if (parameters.TryGetValue("ModelType", out var modelType))
            {
                // The current implementation of the given model type is used, or the first one if
                // none is current; with no implementation, the model parameters are ignored.
                var impls = new SafeInterfaceList();

                component.GetState_ImplementationsByModelType(impls, modelType);

                var implementations = impls
                    .GetItems<IImplementation>()
                    .ToList();

                var impl = implementations.FirstOrDefault(i => i.GetState_IsCurrent()) ??
                           implementations.FirstOrDefault();

                if (impl != null)
                {
                    var parameterIndex = 0;
                    var parameterIndexString = parameterIndex.ToString();

                    // Indexed like the component parameters; each name is looked up on the
                    // implementation first and on the component second.
                    while (parameters.TryGetValue("ModelParameterName" + parameterIndexString, out var parameterName))
                    {
                        if (parameters.TryGetValue("ModelParameterValue" + parameterIndexString, out var parameterValue))
                        {
                            var schParameter = impl.GetState_ParameterByName(parameterName) ??
                                               component.GetState_ParameterByName(parameterName);

                            if (schParameter != null)
                            {
                                // Appending prepends the values in the Component Editor learning link so it appears the same way as in the dialog
                                if (parameters.TryGetValue("ModelParameterAppend" + parameterIndexString, out partIdString) &&
                                    partIdString.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
                                {
                                    // For example, existing text 10k with value _X and the append
                                    // flag set becomes 10k_X.
                                    parameterValue =
                                        schParameter.GetState_Text() + parameterValue;
                                }

                                schParameter.SetState_Text(parameterValue);
                            }
                        }

                        ++parameterIndex;
                        parameterIndexString = parameterIndex.ToString();
                    }
                }
            }

            var originalComponent = GetGlobalComponent() as ISchComponent;
            if (originalComponent == null || SchView == null)
            {
                return false;
            }

            // The global component is saved only when no replica is held, so FinishCommand
            // restores the state from before this drag rather than an intermediate one.
            if (saveSchComponent == null)
            {
                saveSchComponent = originalComponent.I_Replicate_ForgetOriginal() as ISchComponent;
            }

            component.LockImplementationsIfIntegrated();

            if (!placingFromDesignLibrary)
            {
                component.ConvertLibraryData_OldToNew();
            }

            // The component is positioned at the gridded cursor and sized before it is copied into
            // the global component.
            component.SetState_CurrentPartID(partId);
            component.SetToFirstImplementedSubpart();
            SchView.UpdateLogicalCursorPosition();
            component.MoveToXY(
                SchView.GetState_GriddedCursorX(),
                SchView.GetState_GriddedCursorY());
            component.SetState_xSizeySize();

            IGlobalSettings globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;

            // Maximizing the Part Id coverage.
            if (globalSettings.GetDefaultPrimOverridesLibraryComment())
            {
                var comment1 = component.GetState_Comment();
                var comment2 = originalComponent.GetState_Comment();
                comment2.CopyTo_DisplayAttributes(comment1);
                comment2.CopyTo_PreferenceAttributes(comment1);
            }

            if (globalSettings.GetDefaultPrimOverridesLibraryDesignator())
            {
                var designator1 = component.GetState_Designator();
                var designator2 = originalComponent.GetState_Designator();
                designator2.CopyTo_DisplayAttributes(designator1);
                designator2.CopyTo_PreferenceAttributes(designator1);
            }

            // From here on, the global component holds the dragged symbol that HandleDragOver
            // moves and draws.
            component.I_CopyTo_ForgetOriginal(originalComponent);

            // If will not offset the component, we get a graphical image inconsistency. Placing works fine.
            originalComponent.OffsetParameters_Default();

            // Marking the symbol loaded is what lets HandleDragOver start drawing.
            SetSymbolLoaded(dragDropObject, true);

            // This is for component placement crosshair.
            // Not needed elsewhere since we have different points based on hotspot and magnetic (snapping after F3) position.
            var bestGridSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            bestGridSpots.Reset();
            bestGridSpots.AddObjectHotSpots(SchDocument);
            bestGridSpots.RemoveRedundantLocations();

            return true;
        }

        /// <summary>
        /// Applies a key-driven change to the global component. The image on screen is erased if
        /// drawn, and the change runs inside the document's placement process, which is finalized
        /// even if the change throws. Highlights are then refreshed, the image is redrawn, and the
        /// physical cursor follows the component's new location. Runs only in integrated-component
        /// mode and in a valid state.
        /// </summary>
        protected void ChangeDragDropComponent(
            IDragDropObject dragDropObject,
            Action<IGraphicalObject> changeProc)
        {
            if (DragMode != DragVaultComponentMode.IntegratedComponent || InvalidState())
            {
                return;
            }

            IGraphicalObject component = GetGlobalComponent();

            SchView.BeginScreenUpdate(true);

            if (GetSymbolDrawn(dragDropObject))
            {
                ExportToScreenInvert(component);
                SetSymbolDrawn(dragDropObject, false);
            }

            ISchDocument document = SchDocument.ServerDocument().GetIData();
            document.InitiatePlacementProcess(component);
            try
            {
                changeProc(component);
            }
            finally
            {
                document.FinalizePlacementProcess(component);
            }

            SchDocument.SetState_HighlightedSpotsArrays(component);

            ExportToScreenInvert(component);
            SetSymbolDrawn(dragDropObject, true);
            SchView.EndScreenUpdate();
            var globalComponentLocation = component.GetState_Location();
            SchView.SetState_PhysicalCursorXY(
                globalComponentLocation.X,
                globalComponentLocation.Y);
        }

        /// <summary>
        /// Subclasses override this to refuse the document; drag over then shows the No cursor, and
        /// a drop only ends the process.
        /// </summary>
        protected virtual bool PlacementOnDocumentAllowed() => true;

        protected void RememberDocumentKind(string documentKind) => DocumentKind = documentKind;

        /// <summary>
        /// Restores the saved global component before ending the process.
        /// </summary>
        protected void DragLeavePostProcess()
        {
            FinishCommand();
            PostProcess();
        }

        /// <summary>
        /// Does nothing without a saved replica. With permanent primitives enabled, the whole saved
        /// state is copied back into the global component; otherwise only the comment and
        /// designator display attributes are restored. The replica is then destroyed and cleared,
        /// so repeated calls, such as a drop followed by Dispose, do nothing.
        /// </summary>
        public void FinishCommand()
        {
            if (saveSchComponent == null)
            {
                return;
            }

            var component = GetGlobalComponent() as ISchComponent;
            if (component == null)
            {
                return;
            }

            var settings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
            bool bPersistent = settings.GetDefaultPrimsPermanent();
            if (bPersistent)
            {
                saveSchComponent.I_CopyTo_ForgetOriginal(component);
            }
            else
            {
                var comment = saveSchComponent.GetState_Comment();
                comment.CopyTo_DisplayAttributes(component.GetState_Comment());
                var designator = saveSchComponent.GetState_Designator();
                designator.CopyTo_DisplayAttributes(component.GetState_Designator());
            }

            saveSchComponent.DestroyObject();
            saveSchComponent = null;
        }

        #region Event handlers

        /// <summary>
        /// Wraps each action so that it runs through ChangeDragDropComponent with the drag object
        /// passed to the handler; this must only be called after eventHandlersList has been
        /// created.
        /// </summary>
        private void RegisterComponentActionOnEvent(
            string processId,
            Action<IGraphicalObject> componentAction)
        {
            eventHandlersList.AddHandler(
                processId,
                info => ChangeDragDropComponent(
                    info as IDragDropObject,
                    componentAction));
        }

        #endregion Event handlers

        #endregion DragDrop state control

        /// <summary>
        /// Restores the saved component, then drops the captured view objects; with SchView null,
        /// InvalidState is true, so later drag events that check it return at once.
        /// </summary>
        public void Dispose()
        {
            FinishCommand();

            ObjectEditor = null;
            CmdRunner = null;

            ComObjectReleaser.ReleaseComObject(SchView);
            SchView = null;
        }
    }
}
