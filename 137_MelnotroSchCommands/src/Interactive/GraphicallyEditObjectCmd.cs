/*
 * Drives an interactive edit of one schematic graphical object. It keeps a replica to restore on
 * cancel, snaps the cursor so the object's hot spots land on the grid, shows the cursor offset in
 * the status bar, and can copy properties or text from another object under the cursor. The object
 * comes either from the constructor or, when the command is rebuilt from saved JSON state, from a
 * search of the current document: first by unique id, then by type and bounding box. Init snaps
 * the start location, and Finish or Cancel clear the hot spot arrays and discard the replica or
 * restore from it. Subclasses supply movement and hot spots through TransformObject and
 * GetHotSpotsOfInterest, which do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Commands.CommandRunner;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.Utils;
using DXP.SDK.MessageSystem.Interfaces;
using DXP_Interfaces;
using Newtonsoft.Json.Linq;
using RT_Workspace;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;
using static Melnotro.Sch.DataModel.Utils.RtSchematicExt;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using static Rt_Schematic.TObjectId;
using static RT_SchDataModel.TLookupDepth;
using rt_basic;

namespace Melnotro.Sch.Commands.Interactive
{
	public class GraphicallyEditObjectCmd : CmdBase
	{
		protected const uint DisabledColor = 0x00EEEEEE;

		/// <summary>
		/// Message ids sent to the robot manager: SelfMessage when the object is taken up,
		/// MoveSelfMessage when Finish succeeds, CanceledSelfMessage otherwise.
		/// </summary>
		private const ushort SelfMessage = 2;
		private const ushort MoveSelfMessage = 3;
		private const ushort CanceledSelfMessage = 5;

		/// <summary>
		/// Object types that Handle_CopyFromObject may take text from; an edited object of one of
		/// these types, or a wire, may copy from any of them.
		/// </summary>
		private static readonly HashSet<TObjectId> NamedObjects = new HashSet<TObjectId>
		{
			eChildSourceObject,
			eChildTargetObject,
			ePort,
			ePortUniqueId,
			ePinDisplayString,
			ePinDesignator,
			eSheetEntryString,
			eSheetEntryName,
			eSheetEntryUniqueId,
			eHarnessConnectorUniqueId,
			ePowerObjectDisplayString,
			ePowerObjectIdentifier,
			eTextFrame,
			eTextFrameText,
			ePowerObjectSymbol,
			ePowerGndObjectSymbol,
			eSignalGndObjectSymbol,
			eEarthGroundObjectSymbol,
			eHarnessConnector,
			eHarnessEntry,
			eSignalHarness
		};
		/// <summary>
		/// Replica of the edited object taken at start; Cancel restores from it and Finish destroys
		/// it.
		/// </summary>
		private IGraphicalObject saveObject;
		/// <summary>
		/// False for connective object types, whose snap grid cannot be overridden.
		/// </summary>
		private bool canOverrideSnapGrid;
		/// <summary>
		/// Cache flag for GetState_ClosestGridPoint, together with the last cursor, the last result
		/// and the Alt state below.
		/// </summary>
		private bool doneClosestGrid;
		private bool altKeyPressedClosestGrid;
		/// <summary>
		/// True only for the constructor without an object, whose object is found later through
		/// SetStateFromObject.
		/// </summary>
		private readonly bool enableRobots;
		private TLocation startLocation;
		private TLocation lastCursorForClosestGridPoint;
		private TLocation lastLocationForClosestGridPoint;

		public IGraphicalObject ObjectHandle { get; private set; }
		public TLocation LastLocation { get; set; }

		public GraphicallyEditObjectCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) : base(schView)
		{
			// InitInstance runs before enableRobots is assigned, so the field still holds its
			// default false here and no robot message is sent for this constructor.
			InitInstance(handleToObject);
			enableRobots = false;
		}

		public GraphicallyEditObjectCmd(ISCH_GraphicalViewInterface schView) : base(schView)
		{
			enableRobots = true;
		}

		private void InitInstance(IGraphicalObject handleToObject)
		{
			if (handleToObject == null) return;
			ObjectHandle = handleToObject;
			// The replica is what Cancel restores from, so it must be taken before any change to
			// the object.
			saveObject = handleToObject.I_Replicate_SetOriginal() as IGraphicalObject;
			doneClosestGrid = false;
			canOverrideSnapGrid = !ConnectiveObjectsSet.Contains(handleToObject.GetState_ObjectId());
			ObjectHandle.SetState_SelectionFlag(handleToObject.GetState_Selection());
			ObjectHandle.UpdateHighlightedSpots();
			// This is the reference point for the status bar dX/dY and for the Alt axis lock; Init
			// later snaps it to the best grid point.
			startLocation = GetGriddedCursor();
			LastLocation = startLocation;
			lastCursorForClosestGridPoint = startLocation;
			lastLocationForClosestGridPoint = startLocation;
			if (enableRobots)
			{
				IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(ObjectHandle, IntPtr.Zero, SelfMessage, IntPtr.Zero);
			}
		}

		protected override void AddCreationParams(JObject dataObject)
		{
			base.AddCreationParams(dataObject);
			// Writes the type, unique id and normalised bounding box so that SetStateFromObject
			// can find the same object again.
			GetDataObjectForGraphicalObject(ObjectHandle, dataObject);
		}
		
		public override bool SetStateFromObject(JObject dataObject)
		{
			if (!base.SetStateFromObject(dataObject)) return false;
			if (ObjectHandle is null)
			{
				// With no object given to the constructor, the object is looked up from the saved
				// state; the command fails if it is not found.
				var founded = FindGraphicalObjectByDataObject(dataObject);
				InitInstance(founded);
			}
			return ObjectHandle is not null;
		}

		/// <summary>
		/// Bounds are normalised so Low is never above High. For example, x1=500 and x2=200 store
		/// LowX=200 and HighX=500.
		/// </summary>
		private static void GetDataObjectForGraphicalObject(IGraphicalObject g, JObject stateObject)
		{
			if (g is null) return;
			var objectId = g.GetState_ObjectId();
			var uniqueId = g.GetState_UniqueId();
			var rect = g.GetState_OwnBoundingRectangle();
			if (rect.x1 > rect.x2)
			{
				GeometryUtils.CoordSwap(ref rect.x1, ref rect.x2);
			}
			if (rect.y1 > rect.y2)
			{
				GeometryUtils.CoordSwap(ref rect.y1, ref rect.y2);
			}
			stateObject.Add("Type", (int)objectId);
			stateObject.Add("UniqueId", uniqueId);
			stateObject.Add("LowX", rect.x1);
			stateObject.Add("LowY", rect.y1);
			stateObject.Add("HighX", rect.x2);
			stateObject.Add("HighY", rect.y2);
		}

		/// <summary>
		/// Tries the unique id through the document first. Without a match, the Type field is
		/// required, and missing coordinates default to 0. Polygon types take the nearest polygon.
		/// Mapped child types are searched inside each container of the mapped type. All other
		/// types are searched at the document's top level.
		/// </summary>
		private IGraphicalObject FindGraphicalObjectByDataObject(JObject dataObject, bool allArea = false)
		{
			var childObjectTypesMap = new Dictionary<TObjectId, TObjectId>
			{
				{ eTextFrame, eTextFrameText }
			};
			var schDoc = IoCProvider.ResolveOptional<ISch_ServerInterface>()?.GetCurrentSchDocument() as ISchDocument;
			if (schDoc is null) return null;

			var uniqueId = dataObject["UniqueId"]?.ToObject<string>();

			// For this object we can try to find it by unique id
			if (!string.IsNullOrEmpty(uniqueId)
			    && schDoc.SupportsObject(uniqueId, typeof(IGraphicalObject).GUID, out var container) && container is IGraphicalObject g)
			{
				return g;
			}
			
			// For other object we should find it by other properties
			var objectTypeValue = dataObject["Type"]?.ToObject<int>();
			if (null == objectTypeValue) return null;
			var objectId = (TObjectId)objectTypeValue.Value;
			var lowX = dataObject["LowX"]?.ToObject<int>() ?? 0;
			var lowY = dataObject["LowY"]?.ToObject<int>() ?? 0;
			var highX = dataObject["HighX"]?.ToObject<int>() ?? 0;
			var highY = dataObject["HighY"]?.ToObject<int>() ?? 0;
			
			// For found object we can search on first level inside sch doc
			IGraphicalObject best = null;
			IGraphicalObject foundedLevel1 = null;
			// Starting tolerance: the summed bound deviation of a candidate must be below this,
			// and each accepted match lowers it.
			int delta = 1200000;
			if (PolygonObjectsSet.Contains(objectId))
			{
				// If no polygon matches, the search falls through to the general search below.
				if (FindPolygonObjectInternal(schDoc, lowX, lowY, highX, highY, uniqueId, objectId, ref foundedLevel1))
				{
					return foundedLevel1;
				}
			}
			
			if (childObjectTypesMap.TryGetValue(objectId, out var childObjectId))
			{
				var schIterator = new SchIterator(schDoc, eLookDownOneLevel, childObjectId);
				// delta and foundedLevel1 carry over from one container to the next, so a later
				// container must beat the best deviation found so far. An exact match (delta 0)
				// ends the search at once.
				foreach (var childContainer in schIterator.GetObjects<IBasicContainer>())
				{
					if (FindGraphicalObjectInternal(
						childContainer, allArea, 
						lowX, lowY, highX, highY, 
						uniqueId, objectId, 
						ref delta, ref foundedLevel1))
					{
						if (0 == delta) return foundedLevel1;
						best = foundedLevel1;
					}
				}
			} else if (FindGraphicalObjectInternal(
				schDoc, allArea, 
				lowX, lowY, highX, highY, 
				uniqueId, objectId, 
				ref delta, ref foundedLevel1))
			{
				best = foundedLevel1;
			}
			return best;
		}

		/// <summary>
		/// Returns on the first unique-id match or on an exact size match. Otherwise founded ends
		/// as the last candidate that beat the running delta. Without allArea, only objects in the
		/// saved rectangle are visited.
		/// </summary>
		private bool FindGraphicalObjectInternal(
			IBasicContainer container,
			bool allArea,
			int lowX, int lowY, int highX, int highY,
			string uniqueId,
			TObjectId objectId,
			ref int delta, ref IGraphicalObject founded)
		{
			var iterator = new SchIterator(container, eLookDownOneLevel, objectId);
			if (!allArea) iterator.AddFilter_Area(lowX, lowY, highX, highY);
			foreach (var childObject in iterator.GetObjects<IGraphicalObject>())
			{
				if (!string.IsNullOrEmpty(uniqueId) 
				    && string.Equals(uniqueId, childObject.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase))
				{
					founded = childObject;
					return true;
				}
				var rect = childObject.GetState_OwnBoundingRectangle();
				if (SizeTheSame(rect, lowX, lowY, highX, highY, objectId, ref delta))
				{
					founded = childObject;
					if (0 == delta) return true;
				}				
			}
			return founded is not null;
		}
		
		/// <summary>
		/// Picks the polygon whose bounding box is closest by summed edge distance among those
		/// touching the saved rectangle. For example, saved bounds 0,0–1000,1000 against polygon
		/// bounds 100,0–1000,1100 give a distance of 100+0+0+100=200.
		/// </summary>
		private bool FindPolygonObjectInternal(
			IBasicContainer container,
			int lowX, int lowY, int highX, int highY,
			string uniqueId,
			TObjectId objectId,
			ref IGraphicalObject found)
		{
			var minDistance = int.MaxValue;
			var rect = new TCoordRect
			{
				Left = lowX,
				Right = highX,
				Bottom = lowY,
				Top = highY
			};
			var iterator = new SchIterator(container, eLookDownOneLevel, objectId);
			foreach (var polygon in iterator.GetObjects<IPolygon>())
			{
				if (!string.IsNullOrEmpty(uniqueId) 
				    && string.Equals(uniqueId, polygon.GetState_UniqueId(), StringComparison.OrdinalIgnoreCase))
				{
					found = polygon;
					return true;
				}
				var polyRect = polygon.GetState_OwnBoundingRectangle();
				if (!GeometryUtils.RectTouchRect(rect, polyRect) || !PolygonTouchRect(polygon, rect)) continue;
				var distance = Math.Abs(lowX - polyRect.Left) 
				               + Math.Abs(highX - polyRect.Right) 
				               + Math.Abs(lowY - polyRect.Bottom) 
				               + Math.Abs(highY - polyRect.Top);
				if (distance >= minDistance) continue;
				found = polygon;
				minDistance = distance;
			}
			return found is not null;
		}

		/// <summary>
		/// Compares the four bounds, adding up the deviations in deltaCurrent; on success it lowers
		/// delta to that sum. A differing bound is tolerated only if either value is off the 100000
		/// grid (for example 150000 against 100000 adds 50000), or if a text frame is off by
		/// exactly 1000000, which adds 0. Two differing on-grid values fail at once.
		/// </summary>
		private bool SizeTheSame(TCoordRect rect, 
			int lowX, int lowY, 
			int highX, int highY,
			TObjectId objectId, ref int delta)
		{
			var deltaCurrent = 0;
			var localDelta = delta;
			bool BoundTheSame(int rc, int coord)
			{
				var theSame = rc == coord;
				var sameForBadObject =  objectId == eTextFrame && Math.Abs(rc - coord) == 1000000;
				if (!theSame && ((0 != rc % 100000 || 0 != coord % 100000) || sameForBadObject))
				{
					deltaCurrent += Math.Abs(rc - coord);
					if(sameForBadObject) deltaCurrent -= 1000000;
					theSame = deltaCurrent < localDelta;
				}
				return theSame;
			}
			bool theSameSize = BoundTheSame(rect.x1, lowX) && BoundTheSame(rect.x2, highX) &&
			                   BoundTheSame(rect.y1, lowY) && BoundTheSame(rect.y2, highY);
			if (theSameSize) delta = deltaCurrent;
			return theSameSize;
		}

		protected TLocation GetState_ClosestGridPoint(TLocation point)
		{
			// Served from cache when the cursor and the Alt state are unchanged, because
			// ProcessSpecialKeys makes the result depend on Alt.
			if (doneClosestGrid && GeometryUtils.LocationsEqual(point, lastCursorForClosestGridPoint) 
			                    && altKeyPressedClosestGrid == AltDown)
			{
				return lastLocationForClosestGridPoint;
			}

			var result = point;
			if (ObjectHandle is null) return result;

			var oldLocation = LastLocation;
			// The object is moved to the point only so that its hot spots can be measured, then
			// moved back to LastLocation. The offset must be read between the two moves.
			TransformObject(point);
			var offset = GetOffsetForBestGrid();
			TransformObject(oldLocation);
			result.X += offset.X;
			result.Y += offset.Y;

			result = ProcessSpecialKeys(result);
			doneClosestGrid = true;
			lastCursorForClosestGridPoint = point;
			lastLocationForClosestGridPoint = result;
			altKeyPressedClosestGrid = AltDown;
			return result;
		}

		protected virtual void TransformObject(TLocation location)
		{
			// no default psudo action
		}

		/// <summary>
		/// The base GetHotSpotsOfInterest leaves the array empty. Wires count as connective for the
		/// document's grid choice.
		/// </summary>
		protected virtual TLocation GetOffsetForBestGrid()
		{
			if (ObjectHandle is null) return default;
			var hotSpotArray = HotSpotArrayFactory.Instance.HotSpotArray_Object();
			GetHotSpotsOfInterest(hotSpotArray);
			var objectId = ObjectHandle.GetState_ObjectId();
			var isConnectiveObject = objectId == eWire || ConnectiveObjectsSet.Contains(objectId);
			return SchDocument?.GetOffset_ForBestGrid(hotSpotArray, isConnectiveObject) ?? default;
		}

		/// <summary>
		/// With Alt held, motion is locked to the dominant axis of cursor travel from the start.
		/// For example, a move of 300 in X and 100 in Y keeps Y at its start value; equal travel
		/// keeps X.
		/// </summary>
		protected virtual TLocation ProcessSpecialKeys(TLocation point)
		{
			if (AltDown)
			{
				var lastCursorLocation = LastCursorLocation;
				var deltaX = Math.Abs(lastCursorLocation.X - startLocation.X);
				var deltaY = Math.Abs(lastCursorLocation.Y - startLocation.Y);
				if (deltaX > deltaY)
				{
					point.Y = startLocation.Y;
				}
				else
				{
					point.X = startLocation.X;
				}
			}
			return point;
		}

		protected virtual void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
		{
			hotSpotArray.Reset();
		}

		protected override IAssistantNotification CreateAssistantNotification(int code)
		{
			return new EditObjectNotification(code, ObjectHandle);
		}

		public override void Init()
		{
			base.Init();
			// InitInstance cleared the cache, so this computes the snapped start anew; with no
			// object the point comes back unchanged.
			startLocation = GetState_ClosestGridPoint(startLocation);
			LastLocation = startLocation;
		}

		public override void Finish()
		{
			base.Finish();
			SchView.UpdateStatusBar();
			
			ResetMovableAreaMarginRect();
			var factory = HotSpotArrayFactory.Instance;
			factory.HotSpotArray_Object().Reset();
			factory.HotSpotArray_HighlightedHotSpots().Reset();
			factory.HotSpotArray_HighlightedLineSpots().Reset();
			factory.HotSpotArray_HighlightedGridSpots().Reset();
			factory.HotSpotArray_MainHotSpots().Reset();
			// The robot manager is told whether the edit was applied or cancelled, before the
			// replica is destroyed.
			if (enableRobots)
			{
				var msgId = FinishedSuccessfully() ? MoveSelfMessage : CanceledSelfMessage;
				IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(ObjectHandle, IntPtr.Zero, msgId, IntPtr.Zero);
			}
			saveObject?.DestroyObject();
			saveObject = null;
		}

		public override void Cancel()
		{
			// The replica is used here, before base.Cancel runs. Finish destroys it and clears the
			// field, so it is usable only until then.
			ObjectHandle?.I_RestoreFromCopy(saveObject);
			base.Cancel();
		}

		protected virtual void ResetMovableAreaMarginRect()
		{
			SchView.SetState_MovableAreaMargin(0, 0, 0, 0);
		}

		/// <summary>
		/// True when the object belongs to a document but is not yet inside a container.
		/// </summary>
		protected bool ObjectIsBeingPlaced()
		{
			return ObjectHandle?.GetOwnerDocumentExt() is not null && !ObjectHandle.GetState_IsInContainer();
		}

		protected override bool CanOverrideSnapGrid()
		{
			return canOverrideSnapGrid;
		}

		protected override void DrawInverted()
		{
			SchView.DrawInverted(ObjectHandle);
		}

		protected override void ApplyToObject()
		{
			//no default apply action
		}

		public override void OnMouseMove(TLocation point)
		{
			base.OnMouseMove(point);
			DefaultMouseMoveHandler();
		}

		private void DefaultMouseMoveHandler()
		{
			// Shows the cursor offset from the start location in status bar slot 3, with as many
			// decimals as the snap grid size has. A grid shown as "0.1" gives one decimal, and
			// "10" gives none.
			var cursor = GetGriddedCursor();
			SetCursorPosition(cursor);
			SchView.HidePopupHint();
			var schDoc = ObjectHandle?.GetOwnerDocumentExt();
			if (schDoc is null) return;
			
			// Set status bar
			var deltaX = cursor.X - startLocation.X;
			var deltaY = cursor.Y - startLocation.Y;
			var unit = schDoc.GetState_Unit();
			var stepSize = schDoc.GetState_SnapGridSize();
			var stepStr = stepSize.CoordUnitToStringNoUnit(unit);
			var decimalPointPos = stepStr.IndexOf('.');
			var decimals = decimalPointPos == -1 ? 0 : stepStr.Length - decimalPointPos - 1;
			var coordValueX = GeometryUtils.CoordUnitToStringFixedDecimals(deltaX, unit, decimals);	
			var coordValueY = GeometryUtils.CoordUnitToStringFixedDecimals(deltaY, unit, decimals);
			DXP.Utils.StatusBarSetState(
				3, 
				$"dX:{coordValueX} dY:{coordValueY}");
		}

		protected override void InitHandlers()
		{
			base.InitHandlers();
			// The dialog edit is registered only while interactive processes are not paused; the
			// copy handler is always registered.
			if (!CmdUtils.PauseInteractiveProcesses)
			{
				AddHandler("@PLSCH:InteractiveEditWithDialog", Handle_EditWithDialog);
			}
			AddHandler("@PLSCH:InteractiveCopyFromObject", Handle_CopyFromObject);
		}
		
		/// <summary>
		/// Moves the cursor to the object's location and replays a mouse move, so the status bar
		/// reflects changes made outside the cursor, such as in the dialog.
		/// </summary>
		protected void UpdateCursorFromObject()
		{
			if (ObjectHandle is not null)
			{
				var cursor = GetCursorLocationFromObject();
				LastLocation = cursor;
				SchView.SetState_PhysicalCursorXY(cursor.X, cursor.Y);
				OnMouseMove(cursor);
			}
		}

		protected virtual void Handle_EditWithDialog()
		{
			if (ObjectHandle?.Import_FromUser() == true)
			{
				UpdateCursorFromObject();
			}
		}
		
		/// <summary>
		/// Hit-tests at the cursor for the types allowed by GetPossibleObjectsToCloneFrom, leaving
		/// out the edited object, and asks the user if several objects are hit. A non-wire of the
		/// same type gets a full copy, keeping its own location and getting fresh unique ids and
		/// union index 0. Otherwise only text, IO type and harness type are carried over.
		/// </summary>
		protected virtual void Handle_CopyFromObject()
		{
			if (ObjectHandle is null) return;
			IGraphicalObject graphicalObject = ObjectHandle;
			
			var oldLocation = graphicalObject.GetState_Location();
			var w32Pt = LastCursorLocation;
			var objectIdMap = GetPossibleObjectsToCloneFrom(graphicalObject);
			var connectivityMap = default(TObjectSet);
			var hitTest = SchDataModel
				.Instance.Helper.CreateFilteredHitTest(
					SchDocument as ISch_Document, 
					w32Pt, ref objectIdMap, ref connectivityMap) as ISchHitTest;
			if (hitTest is null) return;

			hitTest.RemoveObject(ObjectHandle);
			var objectToCopyFrom = hitTest.GetObject_AskUserIfAmbiguous();
			if (objectToCopyFrom is null) return;

			var doesNotProcessAreaLimits = graphicalObject is IIntelligentWire;
			if (!doesNotProcessAreaLimits && objectToCopyFrom.GetState_ObjectId() == graphicalObject.GetState_ObjectId())
			{
				objectToCopyFrom.I_CopyTo_KeepOriginal(graphicalObject);
				graphicalObject.ResetUniqueIds();
				graphicalObject.SetState_UnionIndex(0);
				graphicalObject.MoveToXY(oldLocation.X, oldLocation.Y);
			}
			else
			{
				var copiedText = String.Empty;
				// For wires and ports, a pin gives its net name; if that is empty, the plain text
				// of the source object is used instead.
				if (doesNotProcessAreaLimits || graphicalObject.GetState_ObjectId() == ePort)
				{
					if (new[] { ePinString, ePinName, ePinUniqueId }.Contains(objectToCopyFrom.GetState_ObjectId()))
					{
						copiedText = SchDataModel.Instance.Helper.GetNetNameForObject(objectToCopyFrom as ISch_GraphicalObject);
					}
				}

				if (string.IsNullOrEmpty(copiedText))
				{
					copiedText = objectToCopyFrom.GetState_Text();
				}
				if (!string.IsNullOrEmpty(copiedText))
				{
					graphicalObject.SetState_Text(copiedText);
				}
				if (graphicalObject is ISchPort schPort && objectToCopyFrom is ISchSheetEntry entry)
				{
					// IO type is carried across only between a port and a sheet entry, in either
					// direction.
					schPort.SetState_IOType(entry.GetState_IOType());
				}
				else if (graphicalObject is ISchSheetEntry schSheetEntry && objectToCopyFrom is ISchPort port)
				{
					schSheetEntry.SetState_IOType(port.GetState_IOType());
				}
				if (graphicalObject is IHarnessTypeHolder harnessConnection)
				{
					if (objectToCopyFrom is ISchHarnessConnector connector)
					{
						harnessConnection.SetState_HarnessType(connector.GetState_HarnessType());
					}
					// When the source holds an empty harness type, the type of its harness net is
					// used, if there is one.
					if (objectToCopyFrom is IHarnessTypeHolder schNetHarnessNetConnectiveObject)
					{
						var harnessType = schNetHarnessNetConnectiveObject.GetState_HarnessType();
						harnessConnection.SetState_HarnessType(harnessType);
						if (string.IsNullOrEmpty(harnessType))
						{
							var net = SchDataModel.Instance.Helper.GetHarnessNetFromHarnessNetObject(objectToCopyFrom as ISch_GraphicalObject);
							if (net is not null)
							{
								harnessConnection.SetState_HarnessType(net.DM_HarnessType());
							}
						}
					}
				}
			}
			// IIntelligentWire partially implements movable  movable area marginn functionality.
			// And the right functionality relies on other part of implementation now. Do not repeat this functionality here.
			if (doesNotProcessAreaLimits) return;
			SetMovableAreaMarginRect();
		}

		protected virtual void SetMovableAreaMarginRect()
		{
			// Margins are the distances from the cursor to each edge of the bounding box of all
			// visible children. For example, cursor (500,500) with box left 200, right 900, bottom
			// 100, top 800 gives left 300, top 300, right 400, bottom 400.
			if (ObjectHandle is not null 
			    && ObjectHandle is not ISchHarnessLayoutCovering)
			{
				var bounding = new BrAllVisibleChildren(ObjectHandle)
					.Calculate();
				ConvertToPositiveSlope(ref bounding.Location1, ref bounding.Location2);
				var locationInSchDoc = LastCursorLocation;
				SchView.SetState_MovableAreaMargin(
					locationInSchDoc.X - bounding.Left,
					bounding.Top - locationInSchDoc.Y,
					bounding.Right - locationInSchDoc.X,
					locationInSchDoc.Y - bounding.Bottom);
			}
		}

		/// <summary>
		/// The object's own type is always tried. Wires and named types add the whole named set,
		/// and wires and ports also add the three pin types.
		/// </summary>
		private TObjectSet GetPossibleObjectsToCloneFrom(IGraphicalObject graphicalObject)
		{
			var graphicalObjectObjectId = graphicalObject.GetState_ObjectId();
			var objectsToTry = new List<TObjectId> { graphicalObjectObjectId };
			var wireObject = graphicalObject is IIntelligentWire;
			if (wireObject || NamedObjects.Contains(graphicalObjectObjectId))
			{
				objectsToTry.AddRange(NamedObjects);
			}

			if (wireObject || graphicalObjectObjectId == ePort)
			{
				objectsToTry.Add(ePinString);
				objectsToTry.Add(ePinName);
				objectsToTry.Add(ePinUniqueId);
			}
			
			return new TObjectSet(objectsToTry.ToArray());
		}

		protected virtual TLocation GetCursorLocationFromObject()
		{
			return ObjectHandle?.GetState_Location() ?? default;
		}
	}
}
