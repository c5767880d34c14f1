/*
 * Drags a wire vertex, including the vertex at the end of a wire still being drawn. When that last
 * vertex is edited, the cursor drives a trailing vertex one slot past the count. The visible
 * vertex becomes a break point chosen by the wire placement mode. The mode is saved to and
 * restored from JSON, shown in the status bar and cycled by key handlers. In automatic mode,
 * finishing a segment routes it through either the new router or the older auto-wirer. The new
 * router works inside one command-manager transaction that Finish stores and Cancel reverts.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.Router;
using Basic;
using Basic.Scalar;
using DXP;
using Newtonsoft.Json.Linq;
using rt_basic;
using Rt_Base;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
    public class GraphicallyEditWirePointCmd : GraphicallyEditPolygonPointCmd
	{
	    /// <summary>
	    /// JSON key for the placement mode, which is stored as its integer value.
	    /// </summary>
	    private const string LinePlaceMode = nameof(LinePlaceMode);

		/// <summary>
		/// Status-bar labels indexed by the placement mode's integer value, so each position must
		/// match that mode's numeric value.
		/// </summary>
		private static readonly string[] ModeName = {
			"Any Angle",
			"90 Degree start",
			"90 Degree end",
			"45 Degree start",
			"45 Degree end",
			"",
			"",
			"Auto Wire"
		};

	    /// <summary>
	    /// Created on the first AutoRoute call with an open wire-command transaction. It then
	    /// serves every later segment of this command until Finish or Cancel.
	    /// </summary>
	    private CommandManagerWithRouting cmdManager;
		public GraphicallyEditWirePointCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject, int index)
			: base(schView, handleToObject, index)
		{
		}

		public GraphicallyEditWirePointCmd(ISCH_GraphicalViewInterface schView)
			: base(schView)
		{

		}

	    /// <summary>
	    /// Records the current placement mode, so a command rebuilt from this data through
	    /// SetStateFromObject gets the same mode back.
	    /// </summary>
	    protected override void AddCreationParams(JObject dataObject)
	    {
	        base.AddCreationParams(dataObject);
            TLinePlaceMode placeMode = WirerManager.GetState_PlacementMode();
            dataObject.Add(LinePlaceMode, (int) placeMode);
	    }

	    public override bool SetStateFromObject(JObject dataObject)
	    {
	        if (!base.SetStateFromObject(dataObject))
	            return false;

	        TLinePlaceMode placeMode = (TLinePlaceMode) dataObject[LinePlaceMode].ToObject<int>();

            // The wirer manager and status bar change only when the stored mode differs from the
            // current one.
            if (placeMode != WirerManager.GetState_PlacementMode())
            {
                WirerManager.SetState_PlacementMode(placeMode);
                UpdateStatusForWireMode(placeMode);
            }

	        return true;
	    }

	    /// <summary>
	    /// Matches the wire's auto-wire flag to the current mode and shows the mode before any
	    /// dragging. The wire-creator log that OnGoalAchieved begins is ended here.
	    /// </summary>
	    public override void Init()
	    {
	        base.Init();

            TLinePlaceMode placementMode = WirerManager.GetState_PlacementMode();
            IWire wire = ObjectHandle as IWire;
	        if (wire != null)
	        {
	            wire.SetState_AutoWire(placementMode == TLinePlaceMode.eLPM_Automatic);
	        }
            UpdateStatusForWireMode(placementMode);
            SchCoreUtils.Instance.WireCreatorLogger().EndLog();
	    }

        private void UpdateStatusForWireMode(TLinePlaceMode placementMode)
        {
            string msg = "Shift + Space to change mode : " + ModeName[(int)placementMode];
            
            // auto mode never asks to pause
            if (placementMode == TLinePlaceMode.eLPM_Automatic && !PauseInteractiveProcesses())
            {
                msg += "      (Tab for Options)";
            }

            DXP.Utils.StatusBarSetState(2, msg);
        }

        /// <summary>
        /// Special keys don't change the cursor point.
        /// </summary>
        protected override rt_basic.TLocation ProcessSpecialKeys(rt_basic.TLocation point)
		{
			return point;
		}

		protected override void TransformObject(rt_basic.TLocation location) 
		{
			IWire wire = ObjectHandle as IWire;
			if (wire != null)
			{
				// The first vertex, or any vertex other than the last, simply follows the cursor.
				// Only the last vertex of the wire gets break-point handling.
				if ((PointIndex == 1) || (wire.GetState_VerticesCount() != PointIndex))
				{
					wire.SetState_Vertex(PointIndex, location);
				}
				else
				{
					// The cursor drives the trailing vertex past the count, and the visible last
					// vertex becomes the break between the previous vertex and the cursor.
					wire.SetState_Vertex(PointIndex + 1, location);
					TLocation prev = wire.GetState_Vertex(PointIndex - 1);
					TLocation V = location;
					TLocation next = wire.GetState_Vertex(PointIndex + 1);

					// When the previous vertex and the cursor coincide there is no segment to
					// bend, so no break point is computed. In the other modes V stays on the
					// cursor, so both vertices sit on it.
					if (prev.X != next.X || prev.Y != next.Y)
					{
						switch(WirerManager.GetState_PlacementMode())
						{
							case TLinePlaceMode.eLPM_90DegreeStart:
								GeometryUtils.BreakPntForLine90Start(prev, next, ref V);
								break;
							case TLinePlaceMode.eLPM_90DegreeEnd:
								GeometryUtils.BreakPntForLine90End(prev, next, ref V);
								break;
							case TLinePlaceMode.eLPM_45DegreeStart:
								GeometryUtils.BreakPntForLine45Start(prev, next, ref V);
								break;
							case TLinePlaceMode.eLPM_45DegreeEnd:
								GeometryUtils.BreakPntForLine45End(prev, next, ref V);
								break;
						}
					}

					// A break point that lands on the previous vertex would leave a zero-length
					// segment, so the vertex moves to the cursor instead.
					if (V.X == prev.X && V.Y == prev.Y)
					{
						V = next;
					}
					wire.SetState_Vertex(PointIndex, V);

					// With Alt held, the trailing vertex collapses onto the break point, leaving
					// only the bent segment.
					if (AltDown)
					{
						wire.SetState_Vertex(PointIndex + 1, wire.GetState_Vertex(PointIndex));
					}
				}
				LastLocation = location;
			}
		}

		protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
		{
			IWire wire = ObjectHandle as IWire;
			if (wire != null)
			{
				hotSpotArray.Reset();
				// The hot spot follows the same choice as TransformObject: the edited vertex
				// itself, or the trailing vertex when drawing past the last vertex without Alt.
				if (AltDown || (PointIndex == 1) || (wire.GetState_VerticesCount() != PointIndex))
				{
					hotSpotArray.AddSingleLocation(wire.GetState_Vertex(PointIndex));
				}
				else
				{
					hotSpotArray.AddSingleLocation(wire.GetState_Vertex(PointIndex + 1));
				}
			}
		}

		private bool IsAutoPlacementMode()
		{
			return WirerManager.GetState_PlacementMode() == TLinePlaceMode.eLPM_Automatic;
		}

		protected override void OnGoalAchieved()
		{
			base.OnGoalAchieved();
            SchCoreUtils.Instance.WireCreatorLogger().BeginLog();
			IWire wire = ObjectHandle as IWire;
			// Routing runs only in automatic mode and only for wires with more than one vertex. A
			// failed route clears the goal so the segment is not accepted.
			if (wire != null && wire.GetState_VerticesCount() != 1)
			{
				ISch_Wire sch_wire = ObjectHandle as ISch_Wire;
				if (sch_wire != null && IsAutoPlacementMode())
				{
		            if(!(RouterUtils.NewRouterEnabled() ? AutoRoute(wire) : AutoRouteOld(sch_wire)))
		            {
					SetGoalAchieved(false);
		            }
				}
			}
		}

	    private bool AutoRoute(IWire wire)
	    {
	        // The first call opens the transaction. The null-conditional calls leave it unopened
	        // when the manager is not a CommandManagerWithRouting.
	        if (cmdManager == null)
	        {
	            cmdManager = IoCProvider.Resolve<ISchDynamicCompilatorExt>().CreateCommandManager(null, SchDocument.GetState_DocumentName(), true) as CommandManagerWithRouting;
	            cmdManager?.BeginTransaction(TSchCommandType.eWireCommand);
	        }

            // The routed segment runs from the vertex before the edited one to the edited vertex.
            TLocation startPoint = wire.GetState_Vertex(PointIndex - 1);
	        TLocation endPoint = wire.GetState_Vertex(PointIndex);

	        List<Melnotro.Sch.Base.Geometry.Point> routePoints;
	        // From the third vertex on, the vertex before the start point is also passed to the
	        // router.
	        if (PointIndex > 2)
	        {
	            var lastBeforeEndPoint = wire.GetState_Vertex(PointIndex - 2);
	            routePoints = cmdManager?.CreateRouteConnection(startPoint, endPoint, wire.GetState_ObjectId(), lastBeforeEndPoint);
	        }
	        else
	        {
	            routePoints = cmdManager?.CreateRouteConnection(startPoint, endPoint, wire.GetState_ObjectId());
	        }

            // Route points are written from last to first, ending at PointIndex - 1. Example:
            // PointIndex 3 with 4 route points gives an insert index of 5, so vertices 5, 4, 3 and
            // 2 are written and the first route point replaces the segment start. The trailing
            // vertex past the old count is dropped.
            int insertIndex = PointIndex + routePoints.Count - 2;
	        wire.SetState_VerticesCount(insertIndex);
	        wire.SynchronizeLocationCountToInner(); // ensure the inner points are synchornized and between original PointIndex and insertIndex there are 'new' non-exist points

            for (int i = 0; i < routePoints.Count; i++)
	        {
	            TLocation p = routePoints[routePoints.Count - 1 - i].ToLocation();
	            wire.SetState_Vertex(insertIndex - i, p);
	        }

            MergeCollinearSegments(wire);

            //add more point to new point duplicate it
            insertIndex = wire.GetState_VerticesCount();
            // Copies the last vertex one slot past it and restores the count, so a trailing copy
            // is ready for the next segment.
            wire.SetState_Vertex(insertIndex + 1, wire.GetState_Vertex(insertIndex));
	        wire.SetState_VerticesCount(insertIndex);
	        return true;
	    }

	    private bool AutoRouteOld(ISch_Wire wire)
	    {
	        var startPoint = wire.GetState_Vertex(PointIndex - 1);
	        var endPoint = wire.GetState_Vertex(PointIndex);
	        
	        // Returns false when the auto-wirer fails, and OnGoalAchieved then clears the goal. On
	        // success the wire already holds the wirer's vertices, and only the trailing copy is
	        // added.
	        if (WirerManager.AutoWirerExecute(wire, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y))
	        {
	            int endIndex = wire.GetState_VerticesCount();

	            //add more point to new point duplicate it
                var endVertex = wire.GetState_Vertex(endIndex);
	            wire.SetState_Vertex(endIndex + 1, endVertex);
		        return true;
	        }

	        return false;
	    }

	    /// <summary>
	    /// Compacts the vertices in place, keeping a middle vertex only where the path bends.
	    /// Example: (0,0), (10,0), (20,0), (20,5) becomes (0,0), (20,0), (20,5) with a count of 3.
	    /// </summary>
	    private void MergeCollinearSegments(IWire wire)
	    {
            int count = wire.GetState_VerticesCount();

            // Don't remove last two segment when one vertex selected
	        if (count < 3)
	        {
		        return;
	        }

            var firstPoint = wire.GetState_Vertex(1);
            var middlePoint = wire.GetState_Vertex(2);
            var lastPoint = middlePoint;
            int saveIndex = 1;
            for (var cn = 3; cn <= count; cn++)
            {
                lastPoint = wire.GetState_Vertex(cn);
                if (!firstPoint.AreCollinear(middlePoint, lastPoint))
                {
                    wire.SetState_Vertex(++saveIndex, middlePoint);
                    firstPoint = middlePoint;
                }
                middlePoint = lastPoint;
            }
            // The final vertex is always kept, after the last surviving bend.
            wire.SetState_Vertex(++saveIndex, lastPoint);
            wire.SetState_VerticesCount(saveIndex);
            wire.SynchronizeLocationCountToInner();
        }

		public override void Cancel()
		{
			// The router transaction is reverted before the base cancel runs.
			cmdManager?.RevertChanges();
			base.Cancel();
        }

		public override void Finish()
		{
		    // The router transaction is stored before the base finish runs.
		    cmdManager?.StoreChanges();
            base.Finish();
        }

		protected override void Handle_EditWithDialog()
		{
			// In automatic mode, the dialog key opens the auto-wirer options, and the cursor is
			// refreshed in case an option changed it.
			if (IsAutoPlacementMode())
			{
				WirerManager.AutoWirerOptions();
				UpdateCursorFromObject();
			}
			else
			{
				base.Handle_EditWithDialog();
			}
		}

		private void Handle_ChangeLineMode()
		{
			ChangeLineMode(false);
		}

		private void Handle_ChangeLineModeGroup()
		{
			ChangeLineMode(true);
		}

		protected override void ApplyToObject()
		{
			// Applies only to an existing wire whose last vertex is being edited without Alt.
			// Wires being placed and every other case go straight to the base.
			if (!ObjectIsBeingPlaced())
			{
				IPolygon polygon = ObjectHandle as IPolygon;
				if (polygon != null && polygon.GetState_VerticesCount() == PointIndex && PointIndex > 1 && !AltDown)
				{
					// Counts the trailing vertex in while the base applies the edit, but only when
					// it differs from the last vertex.
					if (!GeometryUtils.LocationsEqual(polygon.GetState_Vertex(PointIndex), polygon.GetState_Vertex(PointIndex + 1)))
					{
						polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
					}
					base.ApplyToObject();
					int vertexCount = polygon.GetState_VerticesCount();
					// Afterwards the count shrinks back when the trailing vertex is still
					// distinct. Otherwise a trailing copy of the new last vertex is written past
					// the count.
					if (!GeometryUtils.LocationsEqual(polygon.GetState_Vertex(PointIndex), polygon.GetState_Vertex(PointIndex + 1)))
					{
						polygon.SetState_VerticesCount(vertexCount - 1);
					}
					else
					{
						polygon.SetState_Vertex(vertexCount + 1, polygon.GetState_Vertex(vertexCount));
					}
					return;
				}
			}
			base.ApplyToObject();
		}

		private void ChangeLineMode(bool changeModeGroup)
		{
			IWire wire = ObjectHandle as IWire;
			if (wire != null)
			{
				// The auto flag is cleared before toggling and then set again from the new mode.
				// The status bar is updated, and a mouse move is replayed at the last cursor
				// location so the wire redraws in the new mode at once.
				wire.SetState_AutoWire(false);

				if (changeModeGroup)
				{
					WirerManager.ToggleToNextModeGroup();
				}
				else
				{
					WirerManager.ToggleToNextMode();
				}
				TLinePlaceMode placementMode = WirerManager.GetState_PlacementMode();
				wire.SetState_AutoWire(placementMode == TLinePlaceMode.eLPM_Automatic);
				UpdateStatusForWireMode(placementMode);
				OnMouseMove(LastCursorLocation);
			}
		}

		protected override void InitHandlers()
		{
			base.InitHandlers();

			AddHandler("@PLSCH:InteractiveChangeLineMode", Handle_ChangeLineMode);
			AddHandler("@PLSCH:InteractiveChangeLineModeGroup", Handle_ChangeLineModeGroup);
			// The edit-with-dialog key is routed through DecideEditWithDialogOrPause, which may
			// pause instead of opening a dialog.
			AddHandler("@PLSCH:InteractiveEditWithDialog", DecideEditWithDialogOrPause);
		}

		private void DecideEditWithDialogOrPause()
		{
			// Automatic mode always opens its options. In the other modes, the running process is
			// paused whenever interactive processes are set to pause.
			if (IsAutoPlacementMode() || !PauseInteractiveProcesses())
			{
				Handle_EditWithDialog();
			}
			else
			{
				SchView.CmdRunner().PauseRunningProcess();
			}
		}
	}
}
