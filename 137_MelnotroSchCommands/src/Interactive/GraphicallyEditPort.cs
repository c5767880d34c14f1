/*
 * Edits a schematic port and, when every selected object is a port of the same orientation,
 * carries the other selected ports along. Construction builds SelectionToUpdate with the
 * companions and, when the edited object is a port, inserts it at index 0. It also builds
 * SavedObjects with one replica per companion, so SavedObjects[i - 1] belongs to
 * SelectionToUpdate[i]. Companions are hidden during the drag and drawn inverted instead. Cancel
 * restores them from their replicas, and Finish re-enables drawing, broadcasts an end message and
 * destroys the replicas. Subclasses apply the size change to every entry in TransformObject.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using System.Collections.Generic;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditPort : GraphicallyEditLocationNotifyViewsCmd
    {
        /// <summary>
        /// Stays null when there is no selection or no target object.
        /// </summary>
        protected List<ISchPort> SelectionToUpdate { get; set; }
        /// <summary>
        /// Replicas taken before editing. Cancel copies them back, and Finish destroys them.
        /// </summary>
        protected List<ISchPort> SavedObjects { get; set; }

        public GraphicallyEditPort(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        {
            InitPortMultiSelection();
        }

        public GraphicallyEditPort(ISCH_GraphicalViewInterface schView)
            : base(schView)
        {
            InitPortMultiSelection();
        }

        private void InitPortMultiSelection()
        {
            var selectedObjects = SchDocument?.GetState_SelectedObjects();
            if (selectedObjects == null || ObjectHandle == null)
            {
                return;
            }

            var portsToUpdate = new List<ISchPort>();
            bool? isFirstPortVertical = null;
            // Companions are gathered only for an object inside a container. Otherwise the list
            // stays empty and the edited port is handled alone.
            if (ObjectHandle.GetState_IsInContainer())
            {
                for (var i = 0; i < selectedObjects.Count(); ++i)
                {
                    if (selectedObjects.At(i) is ISchPort port)
                    {
                        // The first port met in selection order sets the reference orientation.
                        // Any non-port, or a port of the other orientation, clears the list and
                        // ends the scan. Three horizontal ports yield two companions, but adding a
                        // wire to the selection yields none.
                        isFirstPortVertical = isFirstPortVertical ?? port.IsVertical();
                        if (isFirstPortVertical == port.IsVertical())
                        {
                            // The edited port is skipped here and inserted at index 0 further
                            // down.
                            if (port == ObjectHandle)
                            {
                                continue;
                            }
                            portsToUpdate.Add(port);
                            continue;
                        }
                    }
                    portsToUpdate.Clear();
                    break;
                }
            }

            SelectionToUpdate = portsToUpdate;

            var manager = IoCProvider.ResolveOptional<IRobotManager>();
            SavedObjects = new List<ISchPort>();
            foreach (var it in SelectionToUpdate)
            {
                // Listeners are told each companion is about to change before its replica is
                // taken.
                manager?.BroadcastBeginModifyMessage(it);
                if (it.I_Replicate_SetOriginal() is ISchPort copyObject)
                {
                    copyObject.SetState_EnableDraw(false);
                    copyObject.GraphicallyInvalidate();

                    it.SetState_EnableDraw(false);
                    it.SetState_SelectionFlag(it.GetState_Selection());
                    it.UpdateHighlightedSpots();
                    SavedObjects.Add(copyObject);
                }
                else
                {
                    // Keeps SavedObjects aligned with SelectionToUpdate.
                    SavedObjects.Add(null);
                }
            }

            if (ObjectHandle is ISchPort portObject)
            {
                // Inserted after SavedObjects is filled, which is why SavedObjects is read with i
                // - 1.
                SelectionToUpdate.Insert(0, portObject);
            }

            // The whole-document hot-spot array is rebuilt while the edited ports are excluded, so
            // the drag cannot snap to their own hot spots. The flag is then restored.
            HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().Reset();
            SelectionToUpdate.ForEach(item => item.SetState_EnableAddToHotSpots(false));
            HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().AddObjectHotSpots(SchDocument);
            HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument().RemoveRedundantLocations();
            SelectionToUpdate.ForEach(item => item.SetState_EnableAddToHotSpots(true));
        }

        public override void Finish()
        {
            base.Finish();

            var msgId = FinishedSuccessfully() 
                ? (int)TRobotSchematicMessages.robotSchMessages_EditEndNotOnObject
                : (int)TRobotSchematicMessages.robotSchMessages_CancelEditNotOnObject;

            var manager = IoCProvider.ResolveOptional<IRobotManager>();
            // Only companions, from index 1, get the broadcast, redraw and replica cleanup here.
            for (var i = 1; i < SelectionToUpdate?.Count; ++i)
            {
                manager?.BroadcastMessage(SelectionToUpdate[i], (ushort)msgId);
                SelectionToUpdate[i].SetState_EnableDraw(true);

                // A port whose copy failed has a null saved object.
                if (i - 1 < SavedObjects?.Count)
                {
                    SavedObjects[i - 1]?.DestroyObject();
                }
            }
            SavedObjects?.Clear();
            SelectionToUpdate?.Clear();
        }

        public override void Cancel()
        {
            base.Cancel();
            // Relies on the replicas still existing. Finish destroys them and empties both lists.
            if (SelectionToUpdate != null && SavedObjects != null)
            {
                for (var i = 1; i < SelectionToUpdate.Count; ++i)
                {
                    if (SavedObjects[i - 1] != null)
                    {
                        SelectionToUpdate[i].I_RestoreFromCopy(SavedObjects[i - 1]);
                    }
                }
            }
        }

        protected override void DrawInverted()
        {
            base.DrawInverted();
            if (SelectionToUpdate != null)
            {
                // Companions from index 1 are drawn inverted after the base drawing.
                for (var i = 1; i < SelectionToUpdate.Count; ++i)
                {
                    SchView.DrawInverted(SelectionToUpdate[i]);
                }
            }
        }

        public override void OnMouseMove(TLocation point)
        {
            base.OnMouseMove(point);

            if (SchDocument is SchDocument doc && SelectionToUpdate != null)
            {
                // Highlights cover the whole list, the edited port included.
                var list = SelectionToUpdate.ConvertAll(item => (IGraphicalObject)item);
                doc.SetState_HighlightedSpotsArraysList(list);
            }
        }

    }
}
