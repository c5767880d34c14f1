/*
 * Edits the live graphical objects in place and restores them from snapshots on revert. When
 * objects are set, a replica is taken of each object not seen before, the robot manager is sent a
 * message if robots are enabled, and the object is invalidated. Move, Rotate, Mirror, AlignToGrid
 * and ForwardChanges act only on the objects from the latest SetObjects. StoreChanges keeps the
 * edits and RevertChanges restores every snapshot. Both clear the snapshots and end the base
 * transaction, so the next SetObjects takes new snapshots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Base.Utils;
using Basic;
using EDP;
using rt_basic;
using RT_CommonInterfaces;
using RT_Props_Types;
using RT_ProtoFxInterfaces;
using RT_SchDataModel;
using RT_SchMemProvider;
using RT_Storage;
using Rt_Schematic;
using Rt_Threads;
using SCHInterfaces;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Editor
{
    public class EngineObjectsCommandManager : BaseCommandManager
    {
        private readonly IRobotManager robotManager;
        private bool robotsEnabled;

        /// <summary>
        /// Holds the owners from the most recent SetObjects and is replaced on each call.
        /// </summary>
        private List<IGraphicalObject> originalObjects = new List<IGraphicalObject>();
        /// <summary>
        /// Maps each edited object to the replica taken when it was first set. Entries build up
        /// across SetObjects calls until StoreChanges or RevertChanges.
        /// </summary>
        private Dictionary<IGraphicalObject, IGraphicalObject> modifiedObjects = new Dictionary<IGraphicalObject, IGraphicalObject>();

        public EngineObjectsCommandManager()
        {
            // The manager may be absent, so every use below is null-guarded.
            robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            robotsEnabled = true;
        }

        public override void SetObjects(IReadOnlyList<ISchDataObject> dataObjects)
        {
            base.SetObjects(dataObjects);
            IReadOnlyList<ISchDataObject> source = GetObjects();
            originalObjects = new List<IGraphicalObject>(source.Count);
            // Null entries and owners that are not graphical objects are skipped.
            foreach (ISchDataObject schDataObject in GetObjects())
            {
                if (schDataObject?.GetOwner() is IGraphicalObject sch)
                {
                    originalObjects.Add(sch);
                    // Only the first snapshot is kept. An object set twice in one transaction
                    // reverts to its state from before the first set.
                    if (!modifiedObjects.ContainsKey(sch))
                    {
                        modifiedObjects.Add(sch, sch.I_Replicate_SetOriginal() as IGraphicalObject);
                        if (robotsEnabled)
                        {
                            // Message code 0x0002 goes only to newly snapshotted objects, and only
                            // while robots are enabled.
                            robotManager?.SendMessage(sch, IntPtr.Zero, 0x0002, IntPtr.Zero);
                        }

                        sch.GraphicallyInvalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Copies argObject's state into each current object, so with several objects all receive
        /// the same state.
        /// </summary>
        public override void ForwardChanges(IGraphicalObject argObject)
        {
            foreach (IGraphicalObject original in originalObjects)
            {
                argObject.I_CopyTo_KeepOriginal(original);
            }
        }

        public override void UpdateSchData()
        {
        }

        public override void EnableRobots(bool argEnable)
        {
            // Affects only messages sent after this call. Objects already snapshotted get no
            // message afterwards.
            robotsEnabled = argEnable;
        }

        public override void UpdatePinsAndReroute()
        {
        }

        public override void Move(int argDx, int argDy)
        {
            foreach (IGraphicalObject original in originalObjects)
            {
                // Each object is shifted by the same offset. For example, dx=10, dy=0 moves every
                // object 10 units along X.
                original.MoveByXY(argDx, argDy);
            }
        }

        public override void Rotate(TLocation argCenter, TRotationBy90 argRotation)
        {
            foreach (IGraphicalObject original in originalObjects)
            {
                original.RotateBy90(argCenter, argRotation);
            }
        }

        public override void Mirror(TLocation argAxis)
        {
            foreach (IGraphicalObject original in originalObjects)
            {
                original.Mirror(argAxis);
            }
        }

        public override void AlignToGrid()
        {
            foreach (IGraphicalObject original in originalObjects)
            {
                // Objects without a document, or whose document has snapping off, are left
                // unaligned.
                ISchDocument doc = original.GetDocument();
                if(doc != null && doc.GetState_SnapGridOn())
                    HotSpotUtils.AlignToGrid(original, doc.GetState_SnapGridSize());
            }
        }

        public override void RevertChanges()
        {
            // Restores every snapshotted object, including ones set in earlier SetObjects calls
            // that are no longer in originalObjects.
            foreach (var pair in modifiedObjects)
            {
                IGraphicalObject original = pair.Key;
                IGraphicalObject copy = pair.Value;
                original.I_RestoreFromCopy(copy);
                if (robotsEnabled)
                {
                    robotManager?.SendMessage(original, IntPtr.Zero, 0x0005, IntPtr.Zero);
                }
            }

            originalObjects.Clear();
            modifiedObjects.Clear();
            base.RevertChanges();
        }

        public override void StoreChanges()
        {
            // Message code 0x0003 is sent to each snapshotted object, but only if robots are
            // enabled and a manager exists.
            if (robotsEnabled && robotManager != null)
            {
                foreach (IGraphicalObject original in modifiedObjects.Keys)
                {
                    robotManager.SendMessage(original, IntPtr.Zero, 0x0003, IntPtr.Zero);
                }
            }

            originalObjects.Clear();
            modifiedObjects.Clear();
            base.StoreChanges();
        }
    }
}
