/*
 * Drives interactive editing of one schematic graphical object. It keeps a replica of the object
 * so Cancel can restore it, and it snaps the cursor-driven location to the grid through
 * overridable transform and hotspot hooks. While editing it shows dX/dY from the start point in
 * the status bar and offers edit-with-dialog and copy-from-object handlers. When built without an
 * object, SetStateFromObject finds it again from the type, unique id and bounding box that
 * AddCreationParams stored: first by unique id, then by the closest bounding box. Init re-snaps
 * the start location, and Finish clears the shared hotspot arrays, notifies robots when enabled
 * and destroys the replica.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Utils;
using Basic;
using Newtonsoft.Json.Linq;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using TObjectId = Rt_Schematic.TObjectId;
using ISch_ServerInterface = Rt_Schematic.ISch_ServerInterface;
using ISch_BasicContainer = Rt_Schematic.ISch_BasicContainer;
using rt_basic;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.Layer2Base.Interactive
{
    /// <summary>
    /// This is the base class for commands that manipulate an object.
    /// </summary>
    public class GraphicallyEditObjectCmd : CmdBase
    {
        protected const UInt32 DisabledColor = 0x00EEEEEE;

        /// <summary>
        /// Robot message codes. The first is sent when editing begins; Finish sends one of the
        /// other two depending on whether the command finished successfully. Messages go out only
        /// when enableRobots is set.
        /// </summary>
        private const ushort RobotBeginEditMessage = 2;
        private const ushort RobotUndoableChangeMessage = 3;
        private const ushort RobotEndEditMessage = 5;

        #region private data

        //---
        //Members
        //---

        /// <summary>
        /// The object being edited
        /// </summary>
        public IGraphicalObject ObjectHandle { get; private set; }

        /// <summary>
        /// Most recent applied location
        /// </summary>
        public TLocation LastLocation { get; set; }

        /// <summary>
        /// Replica taken in InitInstance. Cancel restores the object from it, and Finish destroys
        /// it and sets it to null.
        /// </summary>
        private IGraphicalObject saveObject;
        /// <summary>
        /// False for connective object kinds; CanOverrideSnapGrid returns this value.
        /// </summary>
        private bool canOverrideSnapGrid;
        /// <summary>
        /// Cache for GetState_ClosestGridPoint. A result is reused while the cursor point and the
        /// Alt state match the last call.
        /// </summary>
        private bool doneClosestGrid;
        private bool altKeyPressedClosestGrid;
        /// <summary>
        /// Set to true only by the constructor that takes no object.
        /// </summary>
        private readonly bool enableRobots;

        /// <summary>
        /// Gridded location where editing started. The Alt axis lock and the status bar dX/dY are
        /// measured from it.
        /// </summary>
        private TLocation startLocation;
        private TLocation lastCursorForClosestGridPoint;
        private TLocation lastLocationForClosestGridPoint;

        #endregion private data

        #region Constructors

        public GraphicallyEditObjectCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView)
        {
            // InitInstance runs before enableRobots is assigned, so the readonly field still holds
            // false and no begin message is sent on this path.
            this.InitInstance(handleToObject);
            enableRobots = false;
        }

        /// <summary>
        /// For Internal use only.
        /// This overload is used to declare the command, make sure that the
        ///      command is the current system command, and execute it.
        /// </summary>
        public GraphicallyEditObjectCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
            // ObjectHandle stays null until SetStateFromObject locates the object; its
            // InitInstance call then sends the begin message.
            enableRobots = true;
        }

        private void InitInstance(IGraphicalObject handleToObject)
        {
            // A null object leaves the command without a handle, so SetStateFromObject reports
            // failure.
            if (handleToObject == null) return;

            ObjectHandle = handleToObject;
            // The replica is a separate object that Cancel restores from, so edits to ObjectHandle
            // do not reach it.
            saveObject = handleToObject.I_Replicate_SetOriginal() as IGraphicalObject;
            doneClosestGrid = false;
            // Connective object kinds are not allowed to override the snap grid.
            canOverrideSnapGrid = !RtSchematicExt.ConnectiveObjectsSet.Contains(handleToObject.GetState_ObjectId());

            // Highlighted spots can only be displayed on selected objects.
            ObjectHandle.SetState_SelectionFlag(handleToObject.GetState_Selection());

            // Turn on the complete highlighted hotspot array.
            ObjectHandle.UpdateHighlightedSpots();

            //
            // Store the initial location gridded to start
            //
            startLocation = GetGriddedCursor();
            // LastLocation and the cache keys start at the same gridded point. doneClosestGrid is
            // false, so the first closest-grid query still computes.
            LastLocation = startLocation;
            lastCursorForClosestGridPoint = startLocation;
            lastLocationForClosestGridPoint = startLocation;

            if (enableRobots)
            {
                IoCProvider.ResolveOptional<IRobotManager>()
                    ?.SendMessage(ObjectHandle, Consts.c_BroadCast, RobotBeginEditMessage, Consts.c_NoEventData);
            }
        }

        #endregion

        #region Overrides and Modifications public APIs
        /// <summary>
        /// Records the lookup keys that SetStateFromObject later uses to find the same object
        /// again.
        /// </summary>
        protected override void AddCreationParams(JObject dataObject)
        {
            base.AddCreationParams(dataObject);
            GetDataObjectForGraphicalObject(ObjectHandle, dataObject);
            return;
        }

        /// <summary>
        /// Fails when the base fails. When no object is attached yet, it searches the current
        /// document for the recorded object and initializes from the match; success means an object
        /// was found.
        /// </summary>
        public override bool SetStateFromObject(JObject dataObject)
        {
            if (!base.SetStateFromObject(dataObject))
                return false;

            if (ObjectHandle == null)
            {
                var graphObj = FindGraphicalObjectByDataObject(dataObject);
                InitInstance(graphObj);
            }
            return ObjectHandle != null; 
        }

        /// <summary>
        /// Normalizes the bounding box so the low corner is the minimum, e.g. x1=500, x2=200 is
        /// stored as LowX=200, HighX=500.
        /// </summary>
        private void GetDataObjectForGraphicalObject(IGraphicalObject g, JObject stateObject)
        {
            TObjectId id = g.GetState_ObjectId();
            string uniqueId = g.GetState_UniqueId();
            TCoordRect rc = g.GetState_OwnBoundingRectangle();
            if(rc.x1 > rc.x2)
                GeometryUtils.CoordSwap(ref rc.x1, ref rc.x2);
            if(rc.y1 > rc.y2)
                GeometryUtils.CoordSwap(ref rc.y1, ref rc.y2);

            // These keys must match the ones read back in FindGraphicalObjectByDataObject.
            stateObject.Add("Type", (int)id);
            stateObject.Add("UniqueId", uniqueId);
            stateObject.Add("LowX", rc.x1);
            stateObject.Add("LowY", rc.y1);
            stateObject.Add("HighX", rc.x2);
            stateObject.Add("HighY", rc.y2);
        }

        /// <summary>
        /// Lookup order: an exact unique-id hit in the document, then the polygon overlap search
        /// for polygon kinds, then the closest bounding-box match. Returns null without a current
        /// document.
        /// </summary>
        private IGraphicalObject FindGraphicalObjectByDataObject(JObject dataObject, bool allArea = false)
        {
            // Harness entries are searched inside each harness connector rather than across the
            // whole document.
            var containersWithVicinity = new Dictionary<TObjectId, TObjectId>{  {TObjectId.eHarnessEntry, TObjectId.eHarnessConnector}};

            ISchDocument document = IoCProvider.ResolveOptional<ISch_ServerInterface>()?.GetCurrentSchDocument() as ISchDocument;
            if(document == null)
                return null;

            IGraphicalObject founded;

            string uniqueId = dataObject["UniqueId"].ToObject<string>();
            ISch_BasicContainer container;
            if (document.SupportsObject(uniqueId, typeof(IGraphicalObject).GUID, out container))
            {
                founded = container as IGraphicalObject;
                if (founded != null)
                    return founded;
            }

            TObjectId objectId = (TObjectId)dataObject["Type"].ToObject<int>();
            int lowX = dataObject["LowX"].ToObject<int>();
            int lowY = dataObject["LowY"].ToObject<int>();
            int highX = dataObject["HighX"].ToObject<int>();
            int highY = dataObject["HighY"].ToObject<int>();

            IGraphicalObject lastFounded = null, polygonVertexFounded = null;
            founded = null;
            // Starting upper bound for the summed bound differences. It is shared by ref across
            // every container searched, so each later match must beat the best so far.
            var minDelta = 1200000;
            // Polygon kinds return the overlap-search result when it finds one; otherwise they
            // fall through to the bounding-box search.
            if (RtSchematicExt.PolygonObjectsSet.Contains(objectId) && FindPolygonObjectInternal(document, lowX, lowY, highX, highY, uniqueId, objectId, ref polygonVertexFounded))
                return polygonVertexFounded;

            if (containersWithVicinity.ContainsKey(objectId))
            {
                var containers = new SchIterator(document, TLookupDepth.First, containersWithVicinity[objectId]).GetObjects<IBasicContainer>();
                foreach (var container1 in containers)
                {
                    if (FindGraphicalObjectInternal(container1, allArea, lowX, lowY, highX, highY,
                        uniqueId, objectId, ref minDelta, ref polygonVertexFounded))
                    {
                        // A zero difference is an exact size match and ends the search. Otherwise
                        // the latest candidate is kept, because it already beat the running
                        // minDelta.
                        if (minDelta == 0)
                            return polygonVertexFounded;
                        lastFounded = polygonVertexFounded;
                    }
                }
            }
            else
            {
                if(FindGraphicalObjectInternal(document, allArea, lowX, lowY, highX, highY,
                        uniqueId, objectId, ref minDelta, ref polygonVertexFounded))
                {
                    lastFounded = polygonVertexFounded;
                }

            }
            return lastFounded; // minDelta have been changed
        }

        /// <summary>
        /// Returns the first object whose unique id matches, ignoring case. Otherwise it tracks the
        /// object whose bounds beat the running delta, stopping early on an exact size match.
        /// </summary>
        private bool FindGraphicalObjectInternal(IBasicContainer container, bool allArea, int lowX, int lowY, int highX, int highY,
            string uniqueId, TObjectId objectId, ref int delta, ref IGraphicalObject founded)
        {
            var iterator = new SchIterator(container, TLookupDepth.First, objectId);
            // Without allArea only objects within the stored box are visited; the call in this
            // class leaves allArea false.
            if (!allArea)
                iterator.AddFilter_Area(lowX, lowY, highX, highY);

            foreach (var object1 in iterator.GetObjects<IGraphicalObject>() )
            {
                if (!string.IsNullOrEmpty(uniqueId) && 
                    string.Equals(uniqueId, object1.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase))
                {
                    founded = object1;
                    return true;
                }

                var rct = object1.GetState_OwnBoundingRectangle();
                // On a match SizeTheSame lowers delta to this candidate's sum, so any later
                // candidate must be strictly closer.
                if(this.SizeTheSame(rct, lowX, lowY, highX, highY, objectId, ref delta))
                {
                    founded = object1;
                    if(delta == 0)
                        return true;
                }
            }
            return founded != null;
        }

        /// <summary>
        /// Picks the polygon whose box touches the stored box and whose outline touches it too,
        /// preferring the smallest sum of the four edge differences. For example, stored
        /// (0,0)-(100,100) against polygon box (10,0)-(100,120) gives 10+0+0+20=30.
        /// </summary>
        private bool FindPolygonObjectInternal(IBasicContainer container, int lowX, int lowY, int highX, int highY,
            string uniqueId, TObjectId objectId, ref IGraphicalObject found)
        {
            int minArea = Int32.MaxValue;
            TCoordRect currentRect = new TCoordRect{Left = lowX, Right = highX, Bottom = lowY, Top = highY};

            var polygons = new SchIterator(container, TLookupDepth.First, objectId).GetObjects<IPolygon>();
            
            foreach (var polygon in polygons)
            {
                if (!string.IsNullOrEmpty(uniqueId) &&
                    string.Equals(uniqueId, polygon.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase))
                {
                    found = polygon;
                    return true;
                }

                TCoordRect polygonRect = polygon.GetState_OwnBoundingRectangle();
                if (GeometryUtils.RectTouchRect(currentRect, polygonRect) && GeometryUtils.PolygonTouchRect(polygon, currentRect))
                {
                    var dif = Math.Abs(lowX - polygonRect.Left) + Math.Abs(highX - polygonRect.Right) +
                            Math.Abs(lowY - polygonRect.Bottom) + Math.Abs(highY - polygonRect.Top);
                    if (dif < minArea)
                    {
                        found = polygon;
                        minArea = dif;
                    }
                }
            }
            return found != null;
        }


        /// <summary>
        /// Compares each bound. Equal bounds pass at no cost. Unequal bounds where both values are
        /// multiples of 100000 fail, unless it is the harness-entry case. Other unequal bounds add
        /// their difference to sumDelta and pass while the running sum stays below the incoming
        /// delta. For example, with delta 1200000, x1=150000 against lowX=100000 adds 50000 and
        /// passes, while 200000 against 100000 fails.
        /// </summary>
        private bool SizeTheSame(TCoordRect rect, int lowX, int lowY, int highX, int highY, TObjectId objectId, ref int delta)
        {
            int sumDelta = 0;
            int localDelta = delta;
            bool BoundTheSame(int rc, int coord)
            {
                var sameBound = rc == coord;
                // For harness entries, a difference of exactly 1000000 is added and then
                // subtracted again, so it contributes nothing to the sum.
                var arcRadiusDifference = objectId == TObjectId.eHarnessEntry && Math.Abs(rc - coord) == 1000000;
                if(!sameBound && ((rc % 100000 !=0 || coord % 100000 != 0) || arcRadiusDifference))
                {
                    sumDelta += Math.Abs(rc - coord);
                    if(arcRadiusDifference)
                        sumDelta -= 1000000;
                    sameBound = sumDelta < localDelta;
                }
                return sameBound;
            }

            // The && short-circuits, so bounds after the first failing one are not added to
            // sumDelta.
            var theSame = BoundTheSame(rect.x1, lowX) && BoundTheSame(rect.x2, highX) &&
                          BoundTheSame(rect.y1, lowY) && BoundTheSame(rect.y2, highY);
            if (theSame)
            {
                delta = sumDelta;
            }
            return theSame;
        }

        #endregion Overrides and Modifications
        #region Interactive Methods
        /// <summary>
        /// Moves the object to the point through TransformObject, asks for the offset that puts its
        /// hotspots on the best grid, and moves it back to LastLocation. It then adds that offset
        /// to the point, applies the Alt axis lock, and caches the result.
        /// </summary>
        protected TLocation GetState_ClosestGridPoint(TLocation point)
        {
            if (doneClosestGrid &&
                 GeometryUtils.LocationsEqual(point, lastCursorForClosestGridPoint) &&
                 altKeyPressedClosestGrid == AltDown)
            {
                return lastLocationForClosestGridPoint;
            }

            TLocation argPoint = point;

            if (ObjectHandle == null) return argPoint;

#region Calculate the object offset

            // The object is transformed only temporarily. Restoring it to LastLocation keeps its
            // shown position unchanged by the query.
            TLocation saveObjectLocation = this.LastLocation;
            this.TransformObject(point);
            TLocation objOffset = this.GetOffsetForBestGrid();
            this.TransformObject(saveObjectLocation);
#endregion


            // Retranslate to the grid original position
            argPoint.X += objOffset.X;
            argPoint.Y += objOffset.Y;

            // The Alt lock is applied after grid snapping, so the locked axis takes the start
            // coordinate exactly.
            argPoint = ProcessSpecialKeys(argPoint);

            doneClosestGrid = true;
            lastCursorForClosestGridPoint = point;
            lastLocationForClosestGridPoint = argPoint;
            this.altKeyPressedClosestGrid = AltDown;

            return argPoint;
        }

        /// <summary>
        /// Hook that moves the object to a location. The base does nothing, so the offset is
        /// computed at the object's current position.
        /// </summary>
        protected virtual void TransformObject(TLocation location)
        {
        }
        /// <summary>
        /// This finds the distance to the closest grid point and returns it in the form of a point.
        /// </summary>
        protected virtual TLocation GetOffsetForBestGrid()
        {
            if (ObjectHandle == null)
                return default(TLocation);

            // The shared object hotspot array is filled by GetHotSpotsOfInterest. The base version
            // only resets it, so subclasses supply the spots.
            var hotspots = HotSpotArrayFactory.Instance.HotSpotArray_Object();
            GetHotSpotsOfInterest(hotspots);
            TObjectId objId = ObjectHandle.GetState_ObjectId();
            // Wires and connective objects are flagged separately to the document's best-grid
            // calculation.
            bool wireOrNetLabels = objId == TObjectId.eSchWire || RtSchematicExt.ConnectiveObjectsSet.Contains(objId);
            return SchDocument.GetOffset_ForBestGrid(hotspots, wireOrNetLabels);
        }

        /// <summary>
        /// With Alt held, the axis with less cursor travel from the start is locked to the start
        /// coordinate. For example, start (0,0) and cursor (300,100) give deltaX 300 &gt; deltaY
        /// 100, so Y is fixed at 0. On a tie, X is fixed.
        /// </summary>
        protected virtual TLocation ProcessSpecialKeys(TLocation point)
        {
            if (AltDown)
            {
                TLocation cursor = LastCursorLocation;
                int deltaX = Math.Abs(cursor.X - startLocation.X);
                int deltaY = Math.Abs(cursor.Y - startLocation.Y);

                if (deltaX > deltaY)
                    point.Y = startLocation.Y;
                else
                    point.X = startLocation.X;
            }

            return point;
        }

        /// <summary>
        /// This filters the set of hotspots to those of interest
        /// </summary>
        protected virtual void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();
        }
#endregion Interactive Methods
        #region Optional Cmd Overrides

        /// <summary>
        /// Creating the assistant notification object.
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        protected override IAssistantNotification CreateAssistantNotification(int code)
        {
            return new EditObjectNotification(code, ObjectHandle);
        }

        /// <summary>
        /// Starting the command.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // The start point is re-snapped once the base command is initialized, and LastLocation
            // is reset to match.
            startLocation = GetState_ClosestGridPoint(startLocation);
            LastLocation = startLocation;
        }

        /// <summary>
        /// Ending the command completely.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            SchView.UpdateStatusBar();

            // Clear the cursor's movable area.
            this.ResetMovableAreaMarginRect();

            // These hotspot arrays are shared singletons. Resetting them keeps this command's
            // spots from showing in the next command.
            HotSpotArrayFactory hotspotsFactory = HotSpotArrayFactory.Instance;
            hotspotsFactory.HotSpotArray_Object().Reset();
            hotspotsFactory.HotSpotArray_HighlightedHotSpots().Reset();
            hotspotsFactory.HotSpotArray_HighlightedLineSpots().Reset();
            hotspotsFactory.HotSpotArray_HighlightedGridSpots().Reset();
            hotspotsFactory.HotSpotArray_MainHotSpots().Reset();
            if (enableRobots)
            {
                // A successful finish reports an undoable change; any other ending reports end of
                // edit.
                ushort robotMessage = FinishedSuccessfully() ? RobotUndoableChangeMessage : RobotEndEditMessage;
                IoCProvider.ResolveOptional<IRobotManager>()
                    ?.SendMessage(ObjectHandle, Consts.c_BroadCast, robotMessage, Consts.c_NoEventData);
            }
            // The replica is no longer needed after Finish, so Cancel can only restore from it
            // before Finish has run.
            saveObject?.DestroyObject();
            saveObject = null;
        }

        /// <summary>
        /// Canceling the command.
        /// </summary>
        public override void Cancel()
        {
            // Restore the attributes of the existing object
            ObjectHandle.I_RestoreFromCopy(saveObject);
            // The restore is done before the base cancel because the replica is only valid until
            // Finish destroys it.
            base.Cancel();
        }

        protected virtual void ResetMovableAreaMarginRect()
        {
            SchView.SetState_MovableAreaMargin(0, 0, 0, 0);
        }

        /// <summary>
        /// True when the object already has an owner document but is not yet inside a container.
        /// </summary>
        protected bool ObjectIsBeingPlaced()
        {
            return ObjectHandle?.GetOwnerDocumentExt() != null && !ObjectHandle.GetState_IsInContainer();
        }


        [SuppressMessage("Redundancy", "RedundantOverridenMember:Redundant method override")]
        protected override bool CanOverrideSnapGrid()
        {
            return canOverrideSnapGrid;
        }

        protected override void DrawInverted()
        {
            // Unlike CmdCreateGraphicalObject this does not need to worry about the cursor when
            // the object is being placed or is already placed.  In both of these cases it will
            // follow the cursor.
            SchView.DrawInverted(ObjectHandle);
        }

        protected override void ApplyToObject()
        {}

        // For API backwards compat.
        public override void OnMouseMove(TLocation argPoint)
        {
            base.OnMouseMove(argPoint);
            this.DefaultMouseMoveHandler();
        }

        /// <summary>
        /// Snaps the cursor and shows the distance from the start point in the snap grid's
        /// precision. For example, a snap grid rendered as "0.5" gives one decimal, and "10" gives
        /// none.
        /// </summary>
        private void DefaultMouseMoveHandler()
        {
            TLocation gridLocation = GetGriddedCursor();
            SetCursorPosition(gridLocation);
            SchView.HidePopupHint();

            ISchDocument sheet = ObjectHandle?.GetOwnerDocumentExt();
            if (sheet == null) return;
            int docStartX = gridLocation.X - this.startLocation.X;
            int docStartY = gridLocation.Y - this.startLocation.Y;
            TUnit documentUnit = sheet.GetState_Unit();
            string snapGrid = GeometryUtils.CoordUnitToStringNoUnit(sheet.GetState_SnapGridSize(), documentUnit);
            int dotPosition = snapGrid.IndexOf('.');
            // The number of decimals is the count of characters after the first dot, or zero when
            // there is no dot.
            int decimals = dotPosition == -1 ? 0 : snapGrid.Length - dotPosition - 1;

            string valueX = GeometryUtils.CoordUnitToStringFixedDecimals(docStartX, documentUnit, decimals);
            string valueY = GeometryUtils.CoordUnitToStringFixedDecimals(docStartY, documentUnit, decimals);

            string statusMessage = "dX:" + valueX + " dY:" + valueY;
            DXP.Utils.StatusBarSetState((int)IStatusBarCallbackInterface_TPanelIndex.Panel_X2, statusMessage);
        }

        protected override void InitHandlers()
        {
            base.InitHandlers();
            // Edit-with-dialog is registered only while interactive processes are not paused;
            // copy-from-object is always registered.
            if (!this.PauseInteractiveProcesses())
            {
                AddHandler("@PLSCH:InteractiveEditWithDialog", Handle_EditWithDialog);
            }
            AddHandler("@PLSCH:InteractiveCopyFromObject", Handle_CopyFromObject);
        }

        /// <summary>
        /// Object kinds that can take their name or text from one another in copy-from-object.
        /// </summary>
        private static readonly HashSet<TObjectId> NamedObjects = new HashSet<TObjectId>
        {
            TObjectId.eDesignator,
            TObjectId.eSchSheetName,
            TObjectId.ePort,
            TObjectId.eNetLabel,
            TObjectId.eParameter,
            TObjectId.eSheetFileName,
            TObjectId.eCrossSheetConnector,
            TObjectId.eSchComponent,
            TObjectId.eSheetSymbol,
            TObjectId.eImplementation,
            TObjectId.eImplementationList,
            TObjectId.eImplementationParameterList,
            TObjectId.eHarnessEntry,
            TObjectId.eHarnessConnector,
            TObjectId.eHarnessConnectorType,
            TObjectId.eParameterSetWithDVW,
            TObjectId.eSchIdentifier,
            TObjectId.eDiffPairProperties,
            TObjectId.eDiffPairDrawHints,
            TObjectId.eSchHarnessType,
            TObjectId.eSignalHarness
        };

        /// <summary>
        /// Allows the user to drag graphical objects onto the hotspots created by this
        /// object (handle).  Useful for choosing power sources to wire as well as 
        /// attaching busses to wires.
        /// </summary>
        protected void UpdateCursorFromObject()
        {
            if (ObjectHandle != null)
            {
                TLocation newLocation = GetCursorLocationFromObject();
                this.LastLocation = newLocation;
                SchView.SetState_PhysicalCursorXY(newLocation.X, newLocation.Y);

                // Replays a mouse move at the new location so the grid snap and status bar follow
                // the moved object.
                OnMouseMove(newLocation);
            }
        }

        protected virtual void Handle_EditWithDialog()
        {
            // The cursor follows the object only when Import_FromUser returns true.
            if (ObjectHandle != null && ObjectHandle.Import_FromUser())
                UpdateCursorFromObject();
        }

        /// <summary>
        /// Copies from the object under the cursor, asking the user if the hit is ambiguous. An
        /// object of a different kind, or any copy into a wire, takes the name, I/O type and
        /// harness type. An object of the same kind is fully copied, but the copy keeps its own ids
        /// and position.
        /// </summary>
        protected virtual void Handle_CopyFromObject()
        {
            if (ObjectHandle == null) return;
            
            IGraphicalObject H = ObjectHandle;
            TLocation objectLocation = H.GetState_Location();
            TLocation mouseLocation = LastCursorLocation;

            // Identifier, SheetName, NetLabel, Parameter, ImplementationList, Implementation, etc.
            TObjectSet objectsToClone = GetPossibleObjectsToCloneFrom(H);

            TObjectSet eOriginalObjectIdSet = new TObjectSet();

            var hitTest = SchDataModel.Instance.Helper.CreateFilteredHitTest(SchDocument as ISch_Document, mouseLocation, 
                ref objectsToClone, ref eOriginalObjectIdSet) as ISchHitTest;
            // The edited object sits under the cursor too, so it is removed from the hit results.
            hitTest.RemoveObject(ObjectHandle);

            IGraphicalObject objectToClone = hitTest.GetObject_AskUserIfAmbiguous();
            if (objectToClone == null) return;

            bool isItAWire = H is IIntelligentWire;

            if (isItAWire || objectToClone.GetState_ObjectId() != H.GetState_ObjectId())
            {
                string theName = string.Empty;
                if (isItAWire ||
                    (H.GetState_ObjectId() == TObjectId.ePort))
                {
                    // Wires and ports take the net name from pins, sheet entries and power
                    // objects; other sources fall back to their text.
                    if (new[] { TObjectId.ePin, TObjectId.eSheetEntry, TObjectId.ePowerObject }.Contains(
                            objectToClone.GetState_ObjectId()))
                    {
                        theName = SchDataModel.Instance.Helper.GetNetNameForObject(objectToClone as ISch_GraphicalObject);
                    }
                }

                if (string.IsNullOrEmpty(theName))
                {
                    theName = objectToClone.GetState_Text();
                }

                if (!string.IsNullOrEmpty(theName))
                {
                    H.SetState_Text(theName);
                }

                // Clone specific properties
                if (H is ISchPort port)
                {
                    if (objectToClone is ISchSheetEntry entry)
                    {
                        port.SetState_IOType(entry.GetState_IOType());
                    }
                }
                else if (H is ISchSheetEntry sheetEntry)
                {
                    if (objectToClone is ISchPort objPort)
                    {
                        sheetEntry.SetState_IOType(objPort.GetState_IOType());
                    }
                }

                if (H is IHarnessTypeHolder holder)
                {
                    if (objectToClone is ISchHarnessConnector objConnector)
                    {
                        holder.SetState_HarnessType(objConnector.GetState_HarnessType());
                    }

                    // This check runs after the connector check, so a source that is a harness
                    // type holder overrides it. An empty harness type is then filled from the
                    // source's harness net when one exists.
                    if (objectToClone is IHarnessTypeHolder objHolder)
                    {
                        var theHarnessName = objHolder.GetState_HarnessType();
                        holder.SetState_HarnessType(theHarnessName);
                        if (string.IsNullOrEmpty(theHarnessName))
                        {
                            var net = SchDataModel.Instance.Helper.GetHarnessNetFromHarnessNetObject(objectToClone as ISch_GraphicalObject);
                            if (net != null)
                            {
                                holder.SetState_HarnessType(net.DM_HarnessType());
                            }
                        }
                    }
                }
            }
            else
            {
                // Same kind of object: copy everything, then keep the own identity and position.
                objectToClone.I_CopyTo_KeepOriginal(H);
                // The full copy also brings over the source's identity, so new unique ids, union
                // index 0 and the original location are restored.
                H.ResetUniqueIds();
                H.SetState_UnionIndex(0);
                H.MoveToXY(objectLocation.X, objectLocation.Y);
            }

            // Wires are excluded from updating the cursor's movable area.
            if (!isItAWire)
                SetMovableAreaMarginRect();
        }

        /// <summary>
        /// Limits cursor travel to the margins between the cursor and each edge of the visible
        /// bounding box. For example, cursor (50,50) with box left 0, right 200, bottom 10, top 90
        /// gives left 50, top 40, right 150, bottom 40.
        /// </summary>
        protected virtual void SetMovableAreaMarginRect()
        {
            if (ObjectHandle != null && !(ObjectHandle is ISchHarnessLayoutCovering))
            {
                TCoordRect r = (new BrAllVisibleChildren(ObjectHandle)).Calculate();

                // Setting rectangle in positive slope.
                GeometryUtils.ConvertToPositiveSlope(ref r.Location1, ref r.Location2);
                TLocation mouseLocation = LastCursorLocation;
                SchView.SetState_MovableAreaMargin(mouseLocation.X - r.Left, r.Top - mouseLocation.Y, r.Right - mouseLocation.X,
                    mouseLocation.Y - r.Bottom);
            }
        }

        /// <summary>
        /// Builds the allowed source kinds: always the object's own kind, plus all named kinds for
        /// wires and named objects, plus pins, sheet entries and power objects for wires and ports.
        /// </summary>
        private TObjectSet GetPossibleObjectsToCloneFrom(IGraphicalObject graphicalObject)
        {
            TObjectId handleId = graphicalObject.GetState_ObjectId();

            List<TObjectId> cloneFromList = new List<TObjectId>() { handleId };
            bool isItAWire = graphicalObject is IIntelligentWire;
            if ((graphicalObject is IIntelligentWire) || NamedObjects.Contains(handleId))
            {
                cloneFromList.AddRange(NamedObjects);
            }
            if (isItAWire || (handleId == TObjectId.ePort))
            {
                cloneFromList.Add(TObjectId.ePin);
                cloneFromList.Add(TObjectId.eSheetEntry);
                cloneFromList.Add(TObjectId.ePowerObject);
            }
            return new TObjectSet(cloneFromList.ToArray());
        }

        /// <summary>
        /// Falls back to the default location when there is no object.
        /// </summary>
        protected virtual TLocation GetCursorLocationFromObject()
        {
            return this.ObjectHandle?.GetState_Location() ?? default(TLocation);
        }
        #endregion Optional Cmd Overrides
    }
}
