/*
 * Tracks the wire line-placement mode for schematic editing and drives an optional native
 * auto-router DLL. The mode is kept in two slots, one for harness layout drawings and one for all
 * other documents, and the DocumentActivated message chooses which slot PlacementMode reads and
 * writes. The toggle methods and the SetModeFrom methods derive a new mode from the current one or
 * from the object under a location, and all of them end in SetState_PlacementMode. That method
 * loads the router when auto-wire is chosen and stops analytics collection when auto-wire is left.
 * The DLL is loaded lazily, its exports are looked up by name on each use, and it is unloaded by
 * AutoWirerFinish or the finalizer; both mode slots are saved to and restored from an options file
 * by mode name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Schematic;
using rt_basic;
using DXP;
using RT_ClientServerInterface;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Rt_sch.Common.Assert;
using System.Runtime.InteropServices;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using RT_AnalyticsSch;

namespace Melnotro.Sch.DataModel.Editor
{
    public class WirerManager : SCHInterfaces.IWirerManager
    {
        #region constructors/destructors/singleton instance

        /// <summary>
        /// Shared instance; the public constructor still allows other instances, and each of them
        /// keeps its own mode slots and DLL handle.
        /// </summary>
        public static WirerManager Instance { get; } = new WirerManager();

        public WirerManager()
        {
            // Subscribing here means the mode slot follows the active document from the first
            // activation message after construction onward.
            MessageBus<DocumentActivated>.Instance.MessageReceived += DocumentActivated;
        }

        ~WirerManager()
        {
            // Finalizer cleanup: detaches the handler and, if the router was created, calls its
            // destroy export and frees the library.
            MessageBus<DocumentActivated>.Instance.MessageReceived -= DocumentActivated;
            if (autoWirerCreated)
            {
                AutoWirerDestroy();
            }
        }
        #endregion

        #region internal state

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// True after AutoWirerCreate has loaded the DLL; cleared by AutoWirerDestroy, and also
        /// settable from outside through SetState_AutowirerCreated.
        /// </summary>
        private bool autoWirerCreated = false;
        /// <summary>
        /// Module handle of the loaded router DLL; zero means not loaded, and every export lookup
        /// depends on it being non-zero.
        /// </summary>
        private nint wirerDllHandle = IntPtr.Zero;
        /// <summary>
        /// Analytics logger, resolved once on first successful load and kept across destroy and
        /// reload; stays null when no IAnalyticsSch is registered, which disables analytics.
        /// </summary>
        private IBasicLogger? autoWireLogger;
        /// <summary>
        /// Guards against calling BeginLog twice or EndLog without a matching begin.
        /// </summary>
        private bool isCollectingAnalytics = false;

        // Global mode applies to all Melnotro documents.
        private TLinePlaceMode globalPlacementMode = TLinePlaceMode.eLine90Start;
        
        // In Harness layout. We need a different mode. 
        private TLinePlaceMode harnessLayoutPlacementMode = TLinePlaceMode.eLineAnyAngle;

        // This is an user setting shared between Schematic and Schematic Library editors. The state is stored in a registry file.

        // There's a single place used to keep the state of this setting. ALL documents in Melnotro share this setting. The last used setting across 
        // the editor apps will be saved to the registry. When Melnotro restarts, you'll get your last setting. 

        // If user opens a harness layout drawing, we show the mode which was last used when a Harness layout document was opened (not
        // neccessarily the last global state). Switching to another harness does not change this mode. However, you can change the mode within 
        // the harness layout and the state will be saved in the variable above. Next time you open a harness, you'll get the last used state for a harness layout document.

        // We support two modes of usage: 
        // The "global state"
        // The mode for harness layout - isInGlobalMode == false

        // By default, we work with the global mode. We use a flag to determine the mode. If we are in a harness layout drawing, we will set it to false.
        // When "isInGlobalMode" flag is false, use the harnessLayoutPlacementMode.
        private bool isInGlobalMode = true;

        #endregion

        #region private/public interface

        private TLinePlaceMode PlacementMode
        {
            get
            {
                // The slot is chosen at read time, so the same call returns a different mode after
                // a harness layout drawing is activated or left.
                return isInGlobalMode ? globalPlacementMode : harnessLayoutPlacementMode;
            }
            set
            {
                if (isInGlobalMode) { globalPlacementMode = value; }
                // In harness layout drawing. Store it to a different place. 
                else { harnessLayoutPlacementMode = value; }
            }
        }

        // Used to determine isInGlobalMode flag.
        private void DocumentActivated(object? sender, DocumentActivated documentActivatedMsg)
        {
            var documentPath = documentActivatedMsg.DocumentFullPath;
            // Any non-harness document switches back to the global slot; the stored harness mode
            // is kept and reappears the next time a harness layout drawing is activated.
            isInGlobalMode = !documentPath.IsHarnessLayoutDrawing();
        }

        public TLinePlaceMode GetState_PlacementMode()
        {
            return PlacementMode;
        }

        /// <summary>
        /// Marshalling signature of the router's execute export: the wire goes across as a COM
        /// interface, the four ints are the endpoints, and the result is a one-byte bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.I1)]
        private delegate bool AutoWirer_Execute([MarshalAs(UnmanagedType.Interface)]ISch_Wire handle, int x1, int y1, int x2, int y2);
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void AutoWirer_Options();
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void AutoWirer_Create();
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void AutoWirer_Destroy();

        public bool GetState_AutowirerCreated()
        {
            return autoWirerCreated;
        }

        public void SetState_PlacementMode(TLinePlaceMode placementMode)
        {
            // The previous mode is read before the write, because it is needed below to tell
            // whether auto-wire is being left.
            TLinePlaceMode prevMode = PlacementMode;
            PlacementMode = placementMode;
            // Choosing auto-wire loads the router at once rather than on the first execute;
            // leaving auto-wire only ends analytics collection and does not unload the DLL.
            if (placementMode == TLinePlaceMode.eAutoWire)
            {
                if (!autoWirerCreated)
                {
                    AutoWirerCreate();
                }                
            }
            else
            {
                if (prevMode == TLinePlaceMode.eAutoWire)
                {
                    StopCollectAnalytics();
                }                
            }
        }

        private void StopCollectAnalytics()
        {
            // No-op unless StartCollectAnalytics actually began a log, so calling this from
            // several exit paths is harmless.
            if (!isCollectingAnalytics)
                return;

            if (autoWireLogger != null)
            {
                // Ends the timing log, sends it, and resets the logger so it can be reused by the
                // next BeginLog.
                autoWireLogger.EndLog();
                autoWireLogger.SendToAnalytics();
                autoWireLogger.Reset();
            }
            isCollectingAnalytics = false;            
        }

        private void AutoWirerCreate()
        {
            // Nothing happens when a handle already exists, even if autoWirerCreated was cleared
            // through SetState_AutowirerCreated in the meantime.
            if (wirerDllHandle == IntPtr.Zero)
            {
                var dllName = WirerDllName;
                // dllName is passed by ref so the search can replace it with the location it
                // found; that value is what LoadLibrary receives and what the warning reports.
                if (FileUtils.FindFileAnyWhere(ref dllName))
                {
                    wirerDllHandle = DXP.WindowsAPI.LoadLibrary(dllName);
                    if (wirerDllHandle == IntPtr.Zero)
                    {
                        Logger.Error("AutoWirerCreate failed - unable to load dll - " + WindowsAPI.GetLastErrorString());
                        return;
                    }

                    // The export is looked up by name and cast; if it is missing the cast yields
                    // null, the invoke is skipped, and the wirer is still marked as created.
                    var dllFunc = WindowsAPI.GetFunctionAddress(wirerDllHandle, "AutoWirer_Create", typeof(AutoWirer_Create)) as AutoWirer_Create;
                    dllFunc?.Invoke();
                    autoWirerCreated = true;
                    if (autoWireLogger == null)
                    {
                        // Resolved only once per instance; the same logger serves every later load
                        // of the DLL.
                        autoWireLogger = IoCProvider.ResolveOptional<IAnalyticsSch>()?.CreateBaseLogger("SCH.DrawingWireUsed.AutoWire.Time");
                    }
                }
                else
                {
                    Logger.Warn("AutoWirerCreate failed - unable to find dll " + dllName);
                }
            }
        }

        public void SetState_AutowirerCreated(bool value)
        {
            // Only sets the flag; it neither loads nor unloads the DLL.
            autoWirerCreated = value;
        }

        public bool AutoWirerExecute(ISch_Wire wire, int x1, int y1, int x2, int y2)
        {
            // Loads the DLL on demand; returns false without routing when it cannot be found or
            // loaded.
            if (!IsWirerDllPresent())
                return false;

            // Begins the timing log on the first execute after auto-wire was chosen; later
            // executes leave the running log alone until StopCollectAnalytics.
            StartCollectAnalytics();

            var robotManager = IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();

            if (robotManager != null)
                robotManager.SendMessage((IntPtr)0, (IntPtr)0, (ushort)RT_Base.TRobotMessage.AutoWireBefore, (IntPtr)0);

            var dllFunc = WindowsAPI.GetFunctionAddress(wirerDllHandle, "AutoWirer_Execute", typeof(AutoWirer_Execute)) as AutoWirer_Execute;

            // A missing export counts as no wire created, so the method returns false rather than
            // throwing.
            bool isWireCreated = dllFunc?.Invoke(wire, x1, y1, x2, y2) ?? false;

            if (robotManager != null)
                robotManager.SendMessage((IntPtr)0, (IntPtr)0, (ushort)RT_Base.TRobotMessage.AutoWireAfter, (IntPtr)0);

            return isWireCreated;
        }

        private void StartCollectAnalytics()
        {
            // Idempotent: a second call while collecting does nothing, and without a logger the
            // flag stays false.
            if (isCollectingAnalytics)
                return;

            if (autoWireLogger != null)
            {
                autoWireLogger.BeginLog();
                isCollectingAnalytics = true;
            }            
        }

        /// <summary>
        /// Names written to and read from the options file for each mode; export and import depend
        /// on every mode in use having an entry here, since the dictionary indexer throws for a
        /// missing key.
        /// </summary>
        private static readonly Dictionary<Rt_Schematic.TLinePlaceMode, string> LinePlaceModes = new Dictionary<Rt_Schematic.TLinePlaceMode, string>()
        {
            {Rt_Schematic.TLinePlaceMode.eLineAnyAngle,    "LineAnyAngle" },
            {Rt_Schematic.TLinePlaceMode.eLine90Start,     "Line90Start" },
            {Rt_Schematic.TLinePlaceMode.eLine90End,       "Line90End" },
            {Rt_Schematic.TLinePlaceMode.eLine45Start,     "Line45Start" },
            {Rt_Schematic.TLinePlaceMode.eLine45End,       "Line45End" },
            {Rt_Schematic.TLinePlaceMode.eLineArcStart,    "LineArcStart" },
            {Rt_Schematic.TLinePlaceMode.eLineArcEnd,      "LineArcEnd" },
            {Rt_Schematic.TLinePlaceMode.eAutoWire,    "AutoWire" },
        };

        private const string WirerDllName = "SchRouter.dll";
        /// <summary>
        /// Section argument and the two key names used with the options writer and reader.
        /// </summary>
        private const string WirerManagerName = "WirerManager";
        private const string LinePlaceMode = "LinePlaceMode";
        private const string HarnessLayoutLinePlaceMode = "HarnessLayoutLinePlaceMode";

        public void AutoWirerOptions()
        {
            // Loads the DLL on demand before looking up the AutoWirer_Options export.
            if (IsWirerDllPresent())
            {
                var dllFunc = WindowsAPI.GetFunctionAddress(wirerDllHandle, "AutoWirer_Options", typeof(AutoWirer_Options)) as AutoWirer_Options;
                dllFunc!.Invoke();
            }
        }

        public void AutoWirerFinish()
        {
            // Unloads the router only if it was marked created, then ends any running analytics
            // log regardless.
            if (autoWirerCreated)
            {
                AutoWirerDestroy();
            }

            StopCollectAnalytics();
        }

        public void AutoToggleToNextMode()
        {
            // Swaps only the Start and End variants of the 90 and 45 modes; any-angle, arc and
            // auto-wire modes are passed back unchanged, which for auto-wire still makes
            // SetState_PlacementMode load the router if it is not loaded.
            TLinePlaceMode mode = PlacementMode;
            switch (mode)
            {
                case TLinePlaceMode.eLine90Start:
                    mode = TLinePlaceMode.eLine90End;
                    break;

                case TLinePlaceMode.eLine90End:
                    mode = TLinePlaceMode.eLine90Start;
                    break;

                case TLinePlaceMode.eLine45Start:
                    mode = TLinePlaceMode.eLine45End;
                    break;

                case TLinePlaceMode.eLine45End:
                    mode = TLinePlaceMode.eLine45Start;
                    break;
            }
            SetState_PlacementMode(mode);
        }

        public void ToggleToNextMode()
        {
            // Like AutoToggleToNextMode but also swaps any-angle and auto-wire; the arc modes are
            // left unchanged.
            TLinePlaceMode mode = PlacementMode;
            switch (mode)
            {
                case TLinePlaceMode.eLineAnyAngle:
                    mode = TLinePlaceMode.eAutoWire;
                    break;

                case TLinePlaceMode.eAutoWire:
                    mode = TLinePlaceMode.eLineAnyAngle;
                    break;

                case TLinePlaceMode.eLine90Start:
                    mode = TLinePlaceMode.eLine90End;
                    break;

                case TLinePlaceMode.eLine90End:
                    mode = TLinePlaceMode.eLine90Start;
                    break;

                case TLinePlaceMode.eLine45Start:
                    mode = TLinePlaceMode.eLine45End;
                    break;

                case TLinePlaceMode.eLine45End:
                    mode = TLinePlaceMode.eLine45Start;
                    break;
            }
            SetState_PlacementMode(mode);
        }

        public void ToggleToNextModeGroup()
        {
            // Cycles between groups rather than within one: any-angle to auto-wire to 90 Start to
            // 45 Start and back to any-angle. Either variant of a 90 or 45 mode moves on to the
            // next group, and arc modes stay unchanged.
            TLinePlaceMode mode = PlacementMode;
            switch (mode)
            {
                case TLinePlaceMode.eLineAnyAngle:
                    mode = TLinePlaceMode.eAutoWire;
                    break;

                case TLinePlaceMode.eAutoWire:
                    mode = TLinePlaceMode.eLine90Start;
                    break;

                case TLinePlaceMode.eLine90Start:
                case TLinePlaceMode.eLine90End:
                    mode = TLinePlaceMode.eLine45Start;
                    break;

                case TLinePlaceMode.eLine45Start:
                case TLinePlaceMode.eLine45End:
                    mode = TLinePlaceMode.eLineAnyAngle;
                    break;
            }
            SetState_PlacementMode(mode);
        }

        void SCHInterfaces.IWirerManager.SetModeFromAdjacentPrimitives(rt_basic.IBasicPolyline polyline, TLocation location)
            => SetModeFromAdjacentPrimitives(polyline as SCHInterfaces.IBasicPolyline, location);

        void SCHInterfaces.IWirerManager.SetModeFromEditedPolylineVertex(rt_basic.IBasicPolyline polyline, int pointIndex)
            => SetModeFromEditedPolylineVertex(polyline as SCHInterfaces.IBasicPolyline, pointIndex);

        public void SetModeFromAdjacentPrimitives(SCHInterfaces.IBasicPolyline? polyline, TLocation location)
        {
            // In auto-wire mode the router decides the route, so objects under the location never
            // change the mode.
            if (PlacementMode == TLinePlaceMode.eAutoWire)
                return;

            var schDoc = polyline?.GetOwnerDocumentExt();
            if (schDoc == null)
                return;

            // Hit-tests every object at the location and takes the top-priority one as the object
            // the new wire starts from.
            var hitTest = ((ISch_Document)schDoc).CreateHitTest(THitTestMode.eHitTest_AllObjects, location);
            var objectHit = hitTest.GetState_HighestPriorityObject();
            
            if (objectHit is SCHInterfaces.IJunction)
                objectHit = hitTest.GetState_SecondHighestPriorityObject();

            // The first matching case wins, so an object implementing several of these interfaces
            // is handled by the earliest one; unknown objects leave the mode untouched.
            switch (objectHit)
            {
                case SCHInterfaces.ISchPin pin:
                    SetModeFromPin(pin);
                    break;
                case SCHInterfaces.IBasicEntry entry:
                    SetModeFromEntry(entry);
                    break;
                case SCHInterfaces.ISchPort port:
                    SetModeFromPort(port);
                    break;
                case SCHInterfaces.IBasicPolyline aPolyline:
                    SetModeFromPolyLine(aPolyline, location);
                    break;
                case SCHInterfaces.IBusEntry busEntry:
                    SetModeFromBusEntry(busEntry);
                    break;
                case SCHInterfaces.ISchPowerObject powerObject:
                    SetModeFromPowerObject(powerObject);
                    break;
                case SCHInterfaces.ISchHarnessConnector harnessConnector:
                    SetModeFromHarnessConnector(harnessConnector, location);
                    break;
                default: return;
            };
        }

        private void SetModeFromHarnessConnector(SCHInterfaces.ISchHarnessConnector harnessConnector, TLocation location)
        {
            TLinePlaceMode placementMode = PlacementMode;
            var connectorLocation = harnessConnector.GetState_MasterEntryLocation();
            // Only a location exactly on the master entry changes the mode; anywhere else on the
            // connector the current mode is kept.
            if (location.X == connectorLocation.X && location.Y == connectorLocation.Y)
            {
                // When moving from the same location as the harness connector Entry use 90s
                if (harnessConnector.IsVertical())
                {
                    // For a vertical connector: either 45 mode becomes 45 Start, any other mode
                    // becomes 90 End; the horizontal case below gives 90 Start instead.
                    placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
                }
                else
                {
                    placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
                }
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromPowerObject(SCHInterfaces.ISchPowerObject powerObject)
        {
            TLinePlaceMode placementMode = PlacementMode;
            // Orientation 0 or 180 gives 90 Start, 90 or 270 gives 90 End; either 45 mode
            // collapses to 45 Start in both cases.
            if (powerObject.GetState_Orientation().OneOf(TRotationBy90.eRotate0, TRotationBy90.eRotate180))
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }
            else
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromBusEntry(SCHInterfaces.IBusEntry busEntry)
        {
            TLinePlaceMode placementMode = PlacementMode;
            var cornerLocation = busEntry.GetState_Corner();
            var entryLocation = busEntry.GetState_Location();

            // Tests whether entry and corner share the absolute value of Y minus X or of Y plus X.
            // Example: entry (100, 200) and corner (200, 300) both give 100 for Y minus X, so the
            // mode becomes 45 End; otherwise the current mode is kept.
            if (Math.Abs(entryLocation.Y - entryLocation.X) == Math.Abs(cornerLocation.Y - cornerLocation.X) ||
                Math.Abs(entryLocation.Y + entryLocation.X) == Math.Abs(cornerLocation.Y + cornerLocation.X))
            {
                placementMode = TLinePlaceMode.eLine45End;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromPolyLine(SCHInterfaces.IBasicPolyline polyline, TLocation location)
        {
            var vertexCount = polyline.GetState_VerticesCount();
            // Vertices are addressed from 1 to vertexCount, so at least two are needed to form a
            // segment.
            if (vertexCount < 2)
                return;

            TLinePlaceMode placementMode = PlacementMode;
            // A location on either end vertex is handled by the end-segment rules, which map
            // vertical and horizontal segments to the opposite 90 modes from the mid-segment rules
            // below.
            if (location.LocationsEqual(polyline.GetState_Vertex(1)))
            {
                SetModeFromAdjacentSegment(polyline, 1);
                return;
            }

            if (location.LocationsEqual(polyline.GetState_Vertex(vertexCount)))
            {
                SetModeFromAdjacentSegment(polyline, vertexCount);
                return;
            }

            // Finds the segment under the location within a tolerance of 300000; zero means no
            // segment was hit and the mode is left alone.
            var hitSegment = polyline.GetState_HitSegment(location, 300000);
            if (hitSegment == 0)
                return;

            TLocation vertexStart = polyline.GetState_Vertex(hitSegment);
            TLocation vertexEnd = polyline.GetState_Vertex(hitSegment + 1);

            // Vertical segment gives 90 Start, horizontal gives 90 End, either kept as 45 Start
            // when a 45 mode is active. Example: hitting segment (0,0)-(0,500) in 90 End mode
            // yields 90 Start.
            if (vertexStart.X == vertexEnd.X)
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }
            else if (vertexStart.Y == vertexEnd.Y)
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }
            else if (Math.Abs(vertexStart.X - vertexEnd.X) == Math.Abs(vertexStart.Y - vertexEnd.Y))
            {
                placementMode = TLinePlaceMode.eLine45End;
            }
            else
            {
                placementMode = TLinePlaceMode.eLineAnyAngle;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromAdjacentSegment(SCHInterfaces.IBasicPolyline polyline, int pointIndex)
        {
            var vertexCount = polyline.GetState_VerticesCount();
            // Only the first or last vertex has a single adjacent segment; any other index, or a
            // polyline with fewer than two vertices, leaves the mode unchanged.
            if (vertexCount <= 1 || (pointIndex != 1 && pointIndex != vertexCount))
                return;

            TLinePlaceMode placementMode = PlacementMode;
            var vertexLocation = polyline.GetState_Vertex(pointIndex);
            // The neighbour is vertex 2 for the first vertex and vertex count minus 1 for the
            // last.
            var adjacentVertexLocation = polyline.GetState_Vertex((pointIndex == 1) ? 2 : pointIndex - 1);

            // Shared X means a vertical end segment, giving 90 End; shared Y below gives 90 Start;
            // in both cases an active 45 mode becomes 45 Start.
            if (vertexLocation.X == adjacentVertexLocation.X)
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }
            else if (vertexLocation.Y == adjacentVertexLocation.Y)
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }
            else
            {
                // Use the 45 mode if the polyline end vertex is diagonal to the adjacent vertex.
                placementMode = (Math.Abs(adjacentVertexLocation.Y - adjacentVertexLocation.X) == Math.Abs(vertexLocation.Y - vertexLocation.X) ||
                    Math.Abs(adjacentVertexLocation.Y + adjacentVertexLocation.X) == Math.Abs(vertexLocation.Y + vertexLocation.X)) ?
                    TLinePlaceMode.eLine45End : TLinePlaceMode.eLineAnyAngle;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromPort(SCHInterfaces.ISchPort port)
        {
            TLinePlaceMode placementMode = PlacementMode;
            // Vertical ports give 90 End and horizontal ones 90 Start; either 45 mode becomes 45
            // Start.
            if (port.IsVertical())
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }
            else
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromEntry(SCHInterfaces.IBasicEntry entry)
        {
            TLinePlaceMode placementMode = PlacementMode;
            // Same rule as for ports: vertical entries give 90 End, horizontal ones 90 Start, and
            // either 45 mode becomes 45 Start.
            if (entry.IsVertical())
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }
            else
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }

            SetState_PlacementMode(placementMode);
        }

        private void SetModeFromPin(SCHInterfaces.ISchPin pin)
        {
            TLinePlaceMode placementMode = PlacementMode;
            // Same orientation rule as for power objects: 0 or 180 gives 90 Start, 90 or 270 gives
            // 90 End, with either 45 mode becoming 45 Start.
            if (pin.GetState_Orientation().OneOf(Rt_Schematic.TRotationBy90.eRotate0, Rt_Schematic.TRotationBy90.eRotate180))
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90Start;
            }
            else
            {
                placementMode = placementMode.OneOf(TLinePlaceMode.eLine45Start, TLinePlaceMode.eLine45End) ? TLinePlaceMode.eLine45Start : TLinePlaceMode.eLine90End;
            }

            SetState_PlacementMode(placementMode);
        }

        public void SetModeFromEditedPolylineVertex(SCHInterfaces.IBasicPolyline? polyline, int pointIndex)
        {
            // A two-vertex NET polyline has no other segment to follow, so editing one of its
            // vertices switches to any-angle.
            if (polyline?.GetState_ObjectId() == Rt_Schematic.TObjectId.NET && polyline?.GetState_VerticesCount() == 2)
            {
                SetState_PlacementMode(TLinePlaceMode.eLineAnyAngle);
                return;
            }

            // Every other case derives the mode from the segment next to the edited vertex, and
            // only end vertices change it.
            SetModeFromAdjacentSegment(polyline!, pointIndex);
        }

        public void Export_ToIniFile(IOptionsWriter optionsWriter)
        {
            // Both slots are written on every export, whichever document is active, so the harness
            // mode survives a restart alongside the global one.
            optionsWriter.WriteString(WirerManagerName, LinePlaceMode, LinePlaceModes[globalPlacementMode]);
            optionsWriter.WriteString(WirerManagerName, HarnessLayoutLinePlaceMode, LinePlaceModes[harnessLayoutPlacementMode]);
        }

        public void Import_FromIniFile(IOptionsReader optionsReader)
        {
            // The current names serve as defaults, so a missing key leaves its mode as it is.
            var importedGlobalMode = optionsReader.ReadString(WirerManagerName, LinePlaceMode, LinePlaceModes[globalPlacementMode]);
            var importedHarnessLayoutMode = optionsReader.ReadString(WirerManagerName, HarnessLayoutLinePlaceMode, LinePlaceModes[harnessLayoutPlacementMode]);
            
            // Look for mode with the same name as the one saved in the registry. 

            foreach (var modePair in LinePlaceModes)
            {
                // Names match case-insensitively; a name found in no entry leaves the mode
                // unchanged, e.g. "line90end" still maps to 90 End.
                if (string.Equals(importedGlobalMode, modePair.Value, StringComparison.OrdinalIgnoreCase))
                {
                    globalPlacementMode = modePair.Key;
                }
                if (string.Equals(importedHarnessLayoutMode, modePair.Value, StringComparison.OrdinalIgnoreCase))
                {
                    harnessLayoutPlacementMode = modePair.Key;
                }
            }
        }

        private void AutoWirerDestroy()
        {
            // Without a loaded handle nothing is done, and the created flag is left as it was.
            if (wirerDllHandle != IntPtr.Zero)
            {
                var dllFunc = WindowsAPI.GetFunctionAddress(wirerDllHandle, "AutoWirer_Destroy", typeof(AutoWirer_Destroy)) as AutoWirer_Destroy;
                dllFunc?.Invoke();
                // The destroy export runs before the library is freed, so the router can release
                // its state while its code is still mapped.
                WindowsAPI.FreeLibrary(wirerDllHandle);
                wirerDllHandle = IntPtr.Zero;
                // Clearing both handle and flag lets the next IsWirerDllPresent or
                // SetState_PlacementMode call load the DLL again.
                autoWirerCreated = false;
            }
        }

        private bool IsWirerDllPresent()
        {
            // Attempts a load only when not marked created; the result reflects whether a handle
            // exists, not whether the create export ran.
            if (!autoWirerCreated)
            {
                AutoWirerCreate();
            }
            return wirerDllHandle != IntPtr.Zero;
        }
        #endregion
    }
}
