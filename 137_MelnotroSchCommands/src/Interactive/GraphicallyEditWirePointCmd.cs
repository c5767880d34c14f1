/*
 * Moves or extends a wire vertex interactively, following the wire placement mode held by
 * WirerManager (any angle, 90 or 45 degree start/end, or auto wire). When the edited point is the
 * last vertex, TransformObject keeps a virtual end point in the slot after it and places a break
 * vertex between the previous vertex and the cursor. ApplyToObject temporarily counts that slot as
 * a vertex around the base apply. In auto mode, OnGoalAchieved routes the last segment. The mode
 * is written into the command's JSON and restored from it. The line-mode key handlers cycle the
 * mode, refresh the status bar and replay the last mouse move so the preview redraws.
 */
using Melnotro.Dxp.ClassesDotNet;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Commands;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using RT_PerformanceAnalytics;
using RT_SchInteractive;
using SCHInterfaces;
using Rt_Schematic;


namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditWirePointCmd : GraphicallyEditPolygonPointCmd
    {
        /// <summary>
        /// JSON key that carries the placement mode between AddCreationParams and
        /// SetStateFromObject.
        /// </summary>
        private const string LinePlaceMode = "LinePlaceMode";

        public GraphicallyEditWirePointCmd(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject, int index)
            : base(schView, handleToObject, index)
        {
        }

        public GraphicallyEditWirePointCmd(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
        }



        /// <summary>
        /// Records the mode as an integer so that a command rebuilt from this data restores the
        /// same mode.
        /// </summary>
        protected override void AddCreationParams(Newtonsoft.Json.Linq.JObject dataObject)
        {
            base.AddCreationParams(dataObject);

            var lineMode = WirerManager.GetState_PlacementMode();
            dataObject.Add(LinePlaceMode, (int) lineMode);
        }

        /// <summary>
        /// Returns false when the base state fails or the mode key is missing. A restored mode that
        /// differs from the current one becomes the global WirerManager mode and updates the status
        /// bar.
        /// </summary>
        public override bool SetStateFromObject(Newtonsoft.Json.Linq.JObject dataObject)
        {    
            if (!base.SetStateFromObject(dataObject))
            {
                return false;
            }
        
            int? lineMode = dataObject[LinePlaceMode]?.ToObject<int>();

            if (!lineMode.HasValue)
            {
                return false;
            }                        
                   
            TLinePlaceMode newPlacementMode = (TLinePlaceMode)lineMode.Value;    

            if(newPlacementMode != WirerManager.GetState_PlacementMode())
            {
                WirerManager.SetState_PlacementMode(newPlacementMode);
                UpdateStatusForWireMode(newPlacementMode);
            }

            return true;
        }

        /// <summary>
        /// Syncs the wire's auto-wire flag with the current mode and shows the mode hint. It ends
        /// the wire creator log that OnGoalAchieved begins.
        /// </summary>
        public override void Init()
        {
            base.Init();
            TLinePlaceMode mode = WirerManager.GetState_PlacementMode();

            var wire = ObjectHandle as IWire;
            if (wire != null)
            {
                wire.SetState_AutoWire(mode == TLinePlaceMode.AutoPlacementMode);
            }

            UpdateStatusForWireMode(mode);
            IoCProvider.Resolve<ISchematicUtils>().WireCreatorLogger().EndLog();
        }

        /// <summary>
        /// Indexed by the integer value of TLinePlaceMode, so that value must lie inside this
        /// array. Slots 5 and 6 hold empty names, and slot 7 is auto wire.
        /// </summary>
        static readonly string[] ModeName = { "Any Angle", "90 Degree start", "90 Degree end", "45 Degree start", "45 Degree end", "", "", "Auto Wire" };
        private void UpdateStatusForWireMode(TLinePlaceMode placementMode)
        {
            var statusText = "Shift + Space to change mode : " + ModeName[(int)placementMode];
            // The Tab hint appears only in auto mode while interactive processes are not paused,
            // which matches when DecideEditWithDialogOrPause opens the options.
            if(placementMode == TLinePlaceMode.AutoPlacementMode && !CommandRunner.CmdUtils.PauseInteractiveProcesses)
            {
                statusText += "      (Tab for Options)";
            }

            // Writes the text to status bar pane 2.
            DXP.Utils.StatusBarSetState(2, statusText);
        }

        /// <summary>
        /// Returns the point untouched instead of applying the base class's special-key handling.
        /// </summary>
        protected override TLocation ProcessSpecialKeys(TLocation point)
        {
            return point;
        }

        protected override void TransformObject(TLocation location)
        {
            var wire = ObjectHandle as IWire;
            if (wire != null)
            {
                // The first vertex and any inner vertex just move to the cursor. Only the last
                // vertex, when it is not also the first, gets break-point handling.
                if (PointIndex == 1 || wire.GetState_VerticesCount() != PointIndex)
                {
                    wire.SetState_Vertex(PointIndex, location);
                }
                else
                {
                    var verticesCount = wire.GetState_VerticesCount();
                    // Writes the cursor into the slot after the last vertex as a virtual end.
                    // GetHotSpotsOfInterest and ApplyToObject read this slot later.
                    wire.SetState_Vertex(verticesCount + 1, location); // allocate place

                    var prev = wire.GetState_Vertex(PointIndex - 1);
                    var pos = location;
                    var post = wire.GetState_Vertex(verticesCount + 1);

                    // A break point is computed only when the previous vertex and the cursor
                    // differ. Any-angle and auto modes have no case here, so the edited vertex
                    // simply takes the cursor location.
                    if (prev.X != post.X || prev.Y != post.Y)
                    {
                        switch (WirerManager.GetState_PlacementMode())
                        {
                            case TLinePlaceMode.Line90StartFirst:
                                GeometryUtils.BreakPntForLine90Start(prev, post, ref pos);
                                break;

                            case TLinePlaceMode.Line90EndFirst:
                                GeometryUtils.BreakPntForLine90End(prev, post, ref pos);
                                break;

                            case TLinePlaceMode.Line45StartFirst:
                                GeometryUtils.BreakPntForLine45Start(prev,post, ref pos);
                                break;

                            case TLinePlaceMode.Line45EndFirst:
                                GeometryUtils.BreakPntForLine45End(prev, post, ref pos);
                                break;
                        }
                    }

                    // If the mode puts the break point on the previous vertex, the edited vertex
                    // jumps to the cursor instead, so no zero-length segment is left.
                    if (pos.X == prev.X && pos.Y == prev.Y)
                    {
                        pos = post;
                    }

                    wire.SetState_Vertex(PointIndex, pos);    // final target

                    // With Alt held, the virtual end is pulled onto the placed vertex, so no
                    // trailing segment runs to the cursor.
                    if (AltDown)
                    {
                        wire.SetState_Vertex(PointIndex + 1, wire.GetState_Vertex(PointIndex));
                    }
                }
                // LastLocation is updated only when the handle is a wire.
                LastLocation = location;
            }
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            var wire = ObjectHandle as IWire;
            if (wire != null)
            {
                hotSpotArray.Reset();

                // The hot spot is the edited vertex itself, unless the last segment is being drawn
                // without Alt; in that case it is the virtual end at PointIndex + 1.
                if (AltDown || PointIndex == 1 || wire.GetState_VerticesCount() != PointIndex)
                {
                    hotSpotArray.AddSingleLocation(wire.GetState_Vertex(PointIndex));
                }
                else
                {
                    // vertices start at 1 - then need virtual next location
                    hotSpotArray.AddSingleLocation(wire.GetState_Vertex(PointIndex + 1));
                }
            }
        }

        private bool IsAutoPlacementMode()
        {
            return WirerManager.GetState_PlacementMode() == TLinePlaceMode.AutoPlacementMode;
        }

        /// <summary>
        /// Starts the wire creator log that Init ends. In auto mode, a wire with more than one
        /// vertex is auto-routed, and a failed route marks the goal as not achieved.
        /// </summary>
        protected override void OnGoalAchieved()
        {
            base.OnGoalAchieved();
            IoCProvider.Resolve<ISchematicUtils>().WireCreatorLogger().BeginLog();

            var wire = ObjectHandle as IWire;
            if (wire != null && wire.GetState_VerticesCount() != 1)
            {
                var wireObj = ObjectHandle as ISch_Wire;
                if (wireObj != null && IsAutoPlacementMode())
                {
                    if(!AutoRouteOld(wireObj))
                    {
                        SetGoalAchieved(false);
                    }
                }
            }
        }

        /// <summary>
        /// Routes from the previous vertex to the edited vertex. On success it copies the new last
        /// vertex into the following slot, giving a fresh virtual end; it returns false when the
        /// router fails.
        /// </summary>
        private bool AutoRouteOld(ISch_Wire wire)
        {
            var source = wire.GetState_Vertex(PointIndex - 1);
            var target = wire.GetState_Vertex(PointIndex);

            if (WirerManager.AutoWirerExecute(wire, source.X, source.Y, target.X, target.Y))
            {
                int index = wire.GetState_VerticesCount();
                var last = wire.GetState_Vertex(index);

                wire.SetState_Vertex(index + 1, last);
                return true;
            }

            return false;
        }

        /// <summary>
        /// In auto mode, the auto-wirer options replace the base dialog, and the cursor is
        /// refreshed so the new options show at once.
        /// </summary>
        protected override void Handle_EditWithDialog()
        {
            if (IsAutoPlacementMode())
            {
                WirerManager.AutoWirerOptions();
                UpdateCursorFromObject(); // reflect new options in visual placement
                return;
            }
            
            base.Handle_EditWithDialog();
        }

        private void Handle_ChangeLineMode()
        {
            ChangeLineMode(false);
        }

        private void Handle_ChangeLineModeGroup()
        {
            ChangeLineMode(true);
        }

        /// <summary>
        /// Applies only when the object is not being placed and the edited point is the last vertex
        /// after the first, without Alt. A virtual end that differs from the vertex is counted
        /// temporarily, so the base apply sees the whole path.
        /// </summary>
        protected override void ApplyToObject()
        {
            if (!ObjectIsBeingPlaced())
            {
                var polygon = ObjectHandle as IPolygon;
                if (polygon != null)
                {
                    if (polygon.GetState_VerticesCount() == PointIndex && PointIndex > 1 && !AltDown)
                    {
                        //  Enhance to allow moving the cursor back to previous vertices
                        //  when building a wire/polygon. We need to add a vertex if the 
                        //  last two points are not the same.
                        if (!GeometryUtils.LocationsEqual(polygon.GetState_Vertex(PointIndex), polygon.GetState_Vertex(PointIndex+1)))
                        {
                            polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
                        }
                        
                        base.ApplyToObject();
                        
                        // Read after the base apply because the base can change the count.
                        // Example: count 3, PointIndex 3 and a differing vertex 4 give count 4
                        // during apply, and the count is trimmed back afterwards if they still
                        // differ.
                        var numberOfVertices = polygon.GetState_VerticesCount();
                        if (!GeometryUtils.LocationsEqual(polygon.GetState_Vertex(PointIndex), polygon.GetState_Vertex(PointIndex+1)))
                        {
                            polygon.SetState_VerticesCount(numberOfVertices-1);
                        }
                        else
                        {
                            // When the last two points match, the new last vertex is copied into
                            // the next slot so a virtual end exists again.
                            polygon.SetState_Vertex(numberOfVertices+1, polygon.GetState_Vertex(numberOfVertices));
                        }
                        
                        return; // don't want to call base twice, as it would add to the point
                    }
                }
            }
            base.ApplyToObject();
        }


        /// <summary>
        /// Clears the auto-wire flag before stepping to the next mode, or to the next mode group,
        /// and then sets the flag from the new mode. Replaying the mouse move at the last cursor
        /// redraws the wire in that mode.
        /// </summary>
        private void ChangeLineMode(bool changeModeGroup)
        {
            var wire = ObjectHandle as IWire;
            if (wire != null)
            {
                wire.SetState_AutoWire(false); // switch off, reset

                if (changeModeGroup)
                {
                    WirerManager.ToggleToNextModeGroup();
                }
                else
                {
                    WirerManager.ToggleToNextMode();
                }

                var mode = WirerManager.GetState_PlacementMode();

                wire.SetState_AutoWire(mode == TLinePlaceMode.AutoPlacementMode);

                UpdateStatusForWireMode(mode);

                OnMouseMove(LastCursorLocation);
            }
        }

        /// <summary>
        /// Binds the change-mode, change-mode-group and edit-with-dialog actions to this command's
        /// handlers, on top of the base handlers.
        /// </summary>
        protected override void InitHandlers()
        {
            base.InitHandlers();
            AddHandler("@PLSCH:InteractiveChangeLineMode", Handle_ChangeLineMode);
            AddHandler("@PLSCH:InteractiveChangeLineModeGroup", Handle_ChangeLineModeGroup);
            AddHandler("@PLSCH:InteractiveEditWithDialog", DecideEditWithDialogOrPause);         
        }   
        
        /// <summary>
        /// Opens the dialog in auto mode or when pausing is off. Otherwise it pauses the running
        /// process instead.
        /// </summary>
        private void DecideEditWithDialogOrPause()
        {
            if (IsAutoPlacementMode() || !CommandRunner.CmdUtils.PauseInteractiveProcesses)
            {
                Handle_EditWithDialog();
                return;
            }

            SchView.CmdRunner().PauseRunningProcess();
        }        
    }
}
