/*
 * Records edits as undo objects grouped into clusters on a master undo stack and passes clusters
 * between the undo and redo stacks. A command calls OpenNewCluster, then AddEntryToUndoList for
 * each placed, deleted, modified or replaced object, then CloseNewCluster. The needNewCluster flag
 * makes repeated opens add only one cluster until the next close. Opening a cluster while redo
 * holds entries folds those entries back onto the undo stack. DoUndo and DoRedo call
 * PerformActionOnLastCluster on one stack with the other as target, inside a silent robot command.
 */
using System;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    public class UndoRedo : IUndoRedo
    {
        private readonly UndoRedoStack masterUndo = new UndoRedoStack();
        private readonly UndoRedoStack masterRedo = new UndoRedoStack();

        private bool needNewCluster = true;
        private const string UndoRedoRobotName = "UndoRedoRobot";
        private bool insideUndoCluster;

        public void OpenNewCluster()
        {
            // Returns early when a cluster is already open, so repeated or nested calls before
            // CloseNewCluster keep adding to that same cluster.
            if (!this.needNewCluster)
            {
                return;
            }

            if (!this.insideUndoCluster)
            {
                this.insideUndoCluster = true;

                // Empty undo clusters are removed before redo entries are moved over, so they do
                // not count toward the size limit below.
                this.masterUndo.RemoveEmptyClusters();
                this.masterRedo.CompactStack();
                if (this.masterRedo.Count > 0)
                {
                    // Redo clusters are replicated, inverted and appended in the reverse of the
                    // stack's enumeration order, then the originals are appended in enumeration
                    // order. With redo enumerating R1, R2, undo gains inverted R2, inverted R1,
                    // R1, R2. Null clusters and failed replicas are skipped.
                    this.masterRedo.ForEachReverse(
                        c =>
                        {
                            var replicateCluster = c?.Replicate();
                            if (replicateCluster == null)
                            {
                                return;
                            }

                            replicateCluster.InvertClusterAction();
                            this.masterUndo.AddCluster(replicateCluster);
                        });
                    this.masterRedo.Where(c => c != null).ForEach(this.masterUndo.AddCluster);
                    // After clearing and compacting, the redo stack is empty, so RedoIsEmpty
                    // reports true until something is undone again.
                    this.masterRedo.Clear();
                    this.masterRedo.CompactStack();
                }

                // A preference value of zero means no limit. Otherwise enough clusters are
                // discarded to make room for the new one: a limit of 50 with 50 clusters discards
                // 50+1-50 = 1.
                int maxUndoRedoStackSize = UndoRedoServices.Preferences.Get_UndoRedoStackSize();
                if (maxUndoRedoStackSize != 0)
                {
                    if (this.masterUndo.Count + 1 > maxUndoRedoStackSize)
                    {
                        this.masterUndo.DiscardClusters(this.masterUndo.Count + 1 - maxUndoRedoStackSize);
                    }
                }

                // AddEntryToUndoList appends to the last undo cluster, so this empty cluster
                // receives every record until the next close and open.
                UndoRedoCluster cluster = new UndoRedoCluster();
                this.masterUndo.AddCluster(cluster);
            }

            this.needNewCluster = false;
        }

        /// <summary>
        /// Does nothing when no cluster is open. Otherwise it resets the flags so the next
        /// OpenNewCluster starts a fresh cluster.
        /// </summary>
        public void CloseNewCluster()
        {
            if (this.needNewCluster)
            {
                return;
            }

            this.insideUndoCluster = false;
            this.needNewCluster = true;
        }

        /// <summary>
        /// Records the entry without full replication.
        /// </summary>
        public void AddEntryToUndoList(IBasicContainer p, IBasicContainer pBefore)
        {
            Actual_AddEntryToUndoList(false, p, pBefore);
        }

        /// <summary>
        /// The action is chosen by which arguments are set. The same non-null object in both gives
        /// Modify; two different non-null objects give Replace; only p gives Place; only pBefore
        /// gives Delete; both null records nothing.
        /// </summary>
        public void Actual_AddEntryToUndoList(bool fullReplicate, IBasicContainer p, IBasicContainer pBefore)
        {
            UndoRedoObject newUndoRedoRecord = new UndoRedoObject { UseFullReplicate = fullReplicate };

            if (p != null && pBefore == p)
            {
                newUndoRedoRecord.ActionCode = TUndoActionCode.eUndoRedo_Modify;
                newUndoRedoRecord.BasicContainer = p;
                newUndoRedoRecord.UndoData.ModifyData.Before = pBefore;
            }
            else if (p != null && pBefore != null)
            {
                newUndoRedoRecord.ActionCode = TUndoActionCode.UNDO_ACTION_OBJECT_REPLACED;
                newUndoRedoRecord.BasicContainer = p;
                newUndoRedoRecord.UndoData.ModifyData.Before = pBefore;
                if (newUndoRedoRecord.BasicContainer.GetState_Container() != null)
                {
                    // The object's index in its container is stored so undo can reinsert it at the
                    // same slot. An object with no container gets position 0 and a null
                    // LastContainer.
                    newUndoRedoRecord.UndoData.ContainerPosition = newUndoRedoRecord.BasicContainer.GetState_Container().I_IndexOfObject(newUndoRedoRecord.BasicContainer);
                    newUndoRedoRecord.UndoData.LastContainer = newUndoRedoRecord.BasicContainer.GetState_Container();
                }
                else
                {
                    newUndoRedoRecord.UndoData.ContainerPosition = 0;
                    newUndoRedoRecord.UndoData.LastContainer = null;
                }

                // When OptimizeUndoRequest finds the replacement identical to the before object,
                // the references are dropped and the method returns without adding the record to
                // any cluster.
                if (!OptimizeUndoRequest(newUndoRedoRecord))
                {
                    if (newUndoRedoRecord.ActionCode == TUndoActionCode.UNDO_ACTION_OBJECT_REPLACED)
                    {
                        newUndoRedoRecord.UndoData.ModifyData.Before = null;
                        newUndoRedoRecord.UndoData.ModifyData.After = null;
                    }

                    return;
                }
                else
                {
                    // After holds a replica of the current object made by I_Replicate_SetOriginal
                    // at the time of recording. Drawing is enabled on both the before and after
                    // objects.
                    newUndoRedoRecord.UndoData.ModifyData.After = newUndoRedoRecord.BasicContainer.I_Replicate_SetOriginal();
                    if (newUndoRedoRecord.UndoData.ModifyData.Before is IGraphicalObject beforeObject)
                    {
                        beforeObject.SetEnableDraw(true);
                    }

                    if (newUndoRedoRecord.UndoData.ModifyData.After is IGraphicalObject afterObject)
                    {
                        afterObject.SetEnableDraw(true);
                    }
                }
            }
            else if (p != null)
            {
                newUndoRedoRecord.ActionCode = TUndoActionCode.eUndoRedo_Place;
                newUndoRedoRecord.BasicContainer = p;
                if (newUndoRedoRecord.BasicContainer.GetState_Container() != null)
                {
                    newUndoRedoRecord.UndoData.ContainerPosition = newUndoRedoRecord.BasicContainer.GetState_Container().I_IndexOfObject(newUndoRedoRecord.BasicContainer);
                    newUndoRedoRecord.UndoData.LastContainer = newUndoRedoRecord.BasicContainer.GetState_Container();
                }
                else
                {
                    newUndoRedoRecord.UndoData.ContainerPosition = 0;
                    newUndoRedoRecord.UndoData.LastContainer = null;
                }
            }
            else if (pBefore != null)
            {
                newUndoRedoRecord.ActionCode = TUndoActionCode.eUndoRedo_Delete;
                newUndoRedoRecord.BasicContainer = pBefore;
                if (newUndoRedoRecord.BasicContainer.GetState_Container() != null)
                {
                    // Delete takes the position from GetState_IndexAtDeletion, while Place and
                    // Replace look the object up in its container.
                    newUndoRedoRecord.UndoData.ContainerPosition = newUndoRedoRecord.BasicContainer.GetState_IndexAtDeletion();
                    newUndoRedoRecord.UndoData.LastContainer = newUndoRedoRecord.BasicContainer.GetState_Container();
                }
                else
                {
                    newUndoRedoRecord.UndoData.ContainerPosition = 0;
                    newUndoRedoRecord.UndoData.LastContainer = null;
                }
            }
            else
            {
                // When both arguments are null, this returns before anything is added. Records
                // that pass this point are appended to the last undo cluster. If that cluster is
                // missing or is not an UndoRedoCluster, the record is dropped.
                return;
            }

            (this.masterUndo.GetLastCluster() as UndoRedoCluster)?.AddUndoRedoObject(newUndoRedoRecord);
        }

        /// <summary>
        /// Lists both containers' objects at sheet depth and compares them pairwise in iteration
        /// order with ObjectAttributesSame. A different count or any mismatch gives false, so the
        /// same children in another order count as different.
        /// </summary>
        internal static bool GroupObjectWarehouseSame(IBasicContainer p1, IBasicContainer p2)
        {
            var firstObjects = new SchIterator(p1, TLookupDepth.eLookupSheet).GetObjects<IBasicContainer>().ToList();
            var secondObjects = new SchIterator(p2, TLookupDepth.eLookupSheet).GetObjects<IBasicContainer>().ToList();
            if (firstObjects.Count != secondObjects.Count)
            {
                return false;
            }

            for (int index = 0; index < firstObjects.Count; index++)
            {
                var first = firstObjects[index];
                var second = secondObjects[index];
                if (!first.ObjectAttributesSame(second, true, true))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when the record should be kept. Only replacements are filtered. A
        /// replacement is kept when either side is null, or when the object's own attributes or its
        /// child objects differ from the before object. A replacement where all of these match
        /// returns false.
        /// </summary>
        internal static bool OptimizeUndoRequest(UndoRedoObject newUndoRedoRecord)
        {
            if (newUndoRedoRecord.ActionCode == TUndoActionCode.UNDO_ACTION_OBJECT_REPLACED)
            {
                var before = newUndoRedoRecord.UndoData.ModifyData.Before;
                var basicContainer = newUndoRedoRecord.BasicContainer;
                if (basicContainer is null || before is null)
                {
                    return true;
                }

                return !basicContainer.ObjectAttributesSame(before, true, true) || !GroupObjectWarehouseSame(basicContainer, before);
            }

            return true;
        }

        public void DoRedo()
        {
            // The undo/redo robot is told that silent command execution begins before the cluster
            // is replayed, and that it ends afterwards.
            object robot = UndoRedoServices.RobotManager.GetStateRobotByName(UndoRedoRobotName);
            UndoRedoServices.RobotManager.SendMessage(IntPtr.Zero, robot, (ushort)TRobotSystemMessage.eRobotMessage_BeginSilentCommandExecution, IntPtr.Zero);
            // Only the undo stack is pruned here, even when redoing.
            this.RemoveEmptyClusters();
            this.masterRedo.PerformActionOnLastCluster(this.masterUndo);
            UndoRedoServices.RobotManager.SendMessage(IntPtr.Zero, robot, (ushort)TRobotSystemMessage.eRobotMessage_EndSilentCommandExecution, IntPtr.Zero);
        }

        public void DoUndo()
        {
            object robot = UndoRedoServices.RobotManager.GetStateRobotByName(UndoRedoRobotName);
            UndoRedoServices.RobotManager.SendMessage(IntPtr.Zero, robot, (ushort)TRobotSystemMessage.eRobotMessage_BeginSilentCommandExecution, IntPtr.Zero);
            this.RemoveEmptyClusters();
            this.masterUndo.PerformActionOnLastCluster(this.masterRedo);
            UndoRedoServices.RobotManager.SendMessage(IntPtr.Zero, robot, (ushort)TRobotSystemMessage.eRobotMessage_EndSilentCommandExecution, IntPtr.Zero);
        }

        public void ClearUndoRedoStacks()
        {
            this.masterUndo.Clear();
            this.masterRedo.Clear();
        }

        public bool UndoIsEmpty()
        {
            // CompactStack runs before the check, so asking this question also changes the stack.
            this.masterUndo.CompactStack();
            return this.masterUndo.IsEmpty();
        }

        public bool RedoIsEmpty()
        {
            this.masterRedo.CompactStack();
            return this.masterRedo.IsEmpty();
        }

        /// <summary>
        /// Returns the live undo stack itself, so changes the caller makes act on this object's
        /// history.
        /// </summary>
        public IUndoRedoStack GetState_GetMasterUndo()
        {
            return this.masterUndo;
        }

        public void RemoveEmptyClusters()
        {
            this.masterUndo.RemoveEmptyClusters();
        }
    }
}
