/*
 * Edits a schematic port together with every other selected port of the same orientation, so that
 * one change applies to the whole group. The constructor builds SelectionToUpdate with the edited
 * port at index 0 and the companion ports after it. It also builds SavedObjects with one
 * replicated copy per companion, so SavedObjects[i - 1] belongs to SelectionToUpdate[i]. Cancel
 * restores companions from those copies, and Finish re-enables their drawing and destroys the
 * copies. DrawInverted and OnMouseMove cover the whole group, while subclasses supply the actual
 * transform.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Layer2Base.Interactive;
using Newtonsoft.Json.Linq;
using Rt_Schematic;
using SCHInterfaces;
using SchSimDataModel;
using rt_basic;

namespace Melnotro.Sch.Core.Interactive
{
    // Change the direction of a port
    public class GraphicallyEditPort : GraphicallyEditLocationNotifyViewsCmd
    {
        /// <summary>
        /// Message codes sent through the robot manager when the edit of a companion port begins,
        /// ends or is cancelled.
        /// </summary>
        private const int ComponentEditBeginMessage = 2;
        private const int ComponentEditEndMessage = 3;
        private const int ComponentEditCancelMessage = 5;

        /// <summary>
        /// Holds the edited port first, then the companions. It stays null when the document
        /// returns no selection, which the overrides here and in the subclasses check.
        /// </summary>
        protected List<ISchPort> SelectionToUpdate { get; set; }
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
            ISelectedObjects selectedObjs = SchDocument?.GetState_SelectedObjects();
            if (selectedObjs == null) return;
            
            List <ISchPort> selectedPorts = new List<ISchPort>();
            bool? vertical = null;
            // Companions are gathered only when the edited object is in a container; otherwise the
            // list holds only the edited port.
            if (ObjectHandle.GetState_IsInContainer())
            {
                for (int i = 0; i < selectedObjs.Count(); i++)
                {
                    if (selectedObjs.At(i) is ISchPort port)
                    {
                        // The first port seen fixes the orientation. A non-port entry, or a port
                        // of the other orientation, empties the list and stops the loop, so the
                        // group holds either every selected port or none of them.
                        vertical = vertical ?? port.IsVertical();
                        if (vertical == port.IsVertical())
                        {
                            if (port != this.ObjectHandle)
                                selectedPorts.Add(port);
                            continue;
                        }
                    }
                    selectedPorts.Clear();
                    break;
                }
            }
            SelectionToUpdate = selectedPorts;
            
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            SavedObjects = new List<ISchPort>();
            
            foreach (var port in SelectionToUpdate)
            {
                robotManager?.SendMessage(port, Consts.c_BroadCast, ComponentEditBeginMessage, Consts.c_NoEventData);
                
                // A copy marked as the original is hidden and kept for Cancel to restore from. The
                // live port also stops drawing normally, and DrawInverted draws it instead.
                ISchPort portCopy = port.I_Replicate_SetOriginal() as ISchPort;
                portCopy.SetState_EnableDraw(false);
                portCopy.GraphicallyInvalidate();
                
                port.SetState_EnableDraw(false);
                port.SetState_SelectionFlag(port.GetState_Selection());

                port.UpdateHighlightedSpots();

                SavedObjects.Add(portCopy);
            }
            // Inserted after the loop so that begin messages and copies apply only to companions.
            SelectionToUpdate.Insert(0, ObjectHandle as ISchPort);
            
            
            // Remove SensitiveHotSpots on the original port
            
            var schHotSpots = HotSpotArrayFactory.Instance.HotSpotArray_WholeDocument();
            // The whole-document hotspots are rebuilt with every port in the group excluded, and
            // then the flag is switched back on for those ports.
            schHotSpots.Reset();
            SelectionToUpdate.ForEach(item => item.SetState_EnableAddToHotSpots(false));
            schHotSpots.AddObjectHotSpots(SchDocument);
            schHotSpots.RemoveRedundantLocations();
            SelectionToUpdate.ForEach(item => item.SetState_EnableAddToHotSpots(true));
        }

        public override void Finish()
        {
            base.Finish();
            // Computed after base.Finish, so it reflects how the command finished.
            int messageCode = this.FinishedSuccessfully() ? ComponentEditEndMessage : ComponentEditCancelMessage;
            if (SelectionToUpdate == null) return;
            
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            // Starts at 1 to skip the edited port, which received no begin message and no copy.
            for (int i = 1; i < SelectionToUpdate.Count; i++)
            {
                robotManager?.SendMessage(SelectionToUpdate[i], Consts.c_BroadCast, (ushort)messageCode, Consts.c_NoEventData);
                
                SelectionToUpdate[i].SetState_EnableDraw(true);

                // The bounds check covers a copy list that is shorter than the companion list.
                if (i - 1 < SavedObjects.Count)
                {
                    SavedObjects[i - 1].DestroyObject();
                    SavedObjects[i - 1] = null;
                }
            }
            SavedObjects.Clear();
            SelectionToUpdate.Clear();
        }

        public override void Cancel()
        {
            base.Cancel();
            
            // Restores each companion from its copy; this works only before Finish has cleared
            // both lists.
            if (SelectionToUpdate != null)
                for (int i = 1; i < SelectionToUpdate.Count; i++)
                    SelectionToUpdate[i].I_RestoreFromCopy(SavedObjects[i - 1]);
        }

        protected override void DrawInverted()
        {
            base.DrawInverted();
            
            if (SelectionToUpdate != null)
                for (int i = 1; i < SelectionToUpdate.Count; i++)
                    SchView.DrawInverted(SelectionToUpdate[i]);
        }

        public override void OnMouseMove(TLocation point)
        {
            base.OnMouseMove(point);
            
            if (SchDocument is SchDocument engineDoc && SelectionToUpdate != null)
            {
                // Every port in the group, the edited one included, gets its spots highlighted.
                var indexedList = SelectionToUpdate.ConvertAll(item => (IGraphicalObject) item);
                engineDoc.SetState_HighlightedSpotsArraysList(indexedList);
            }
        }
    }
}
