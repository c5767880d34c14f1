/*
 * Keeps a list of undo clusters with the most recent at the end. PerformActionOnLastCluster takes
 * that last cluster, inverts and runs it, then moves it to the destination stack. Passing the redo
 * stack therefore undoes a step, and passing the undo stack back redoes it. Pack is called before
 * each addition and after each removal, and GetLastCluster compacts the stack and every cluster
 * before reading.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    /// <summary>
    ///     <para>
    ///         An generic intercepting undo/redo log of action. Each item is an <see cref="UndoRedoCluster" />, which, in
    ///         turn contains list of objects (containing info to reverse inserting and removing objects from structures).
    ///     </para>
    /// </summary>
    public class UndoRedoStack :
        List<UndoRedoCluster>,
        IUndoRedoStack
    {
        /// <inheritdoc />
        public void AddCluster(UndoRedoCluster p)
        {
            this.Pack();
            this.Add(p);
        }

        /// <inheritdoc />
        public void PerformActionOnLastCluster(UndoRedoStack destinationStack)
        {
            if (this.GetLastCluster() is not UndoRedoCluster cluster)
            {
                return;
            }

            if (cluster.Count == 0)
            {
                return;
            }

            // The owning document is taken from the first item's object and may be null. Selection
            // updates are batched between BeginUpdate and EndUpdate.
            var clusterFirstItem = cluster.First();
            var document = (ISchDocument)clusterFirstItem.BasicContainer.GetOwnerDocument();

            try
            {
                document?.GetState_SelectedObjects().BeginUpdate();
                cluster.InvertClusterAction();
                cluster.PerformActionOnCluster();
                cluster.NotifyAssistants();

                // The document is looked up again when it was null at the start, since the
                // object's owner may change while the cluster runs.
                document ??= (ISchDocument)clusterFirstItem.BasicContainer.GetOwnerDocument();
            }
            finally
            {
                // EndUpdate and the simulation cache unload run even if an action throws, but only
                // for a resolved document.
                if (document != null)
                {
                    document.GetState_SelectedObjects().EndUpdate();
                    if (UndoRedoServices.SimModelCache is { } simModelCache)
                    {
                        var dd = (ISch_Document)document;
                        simModelCache.UnloadDocumentCache(dd);
                    }
                }
            }

            // Example: undoing a cluster [Place A, Modify B] leaves [Modify B with Before and
            // After swapped, Delete A] on the destination stack. Running it from there inverts it
            // back and places A again.
            this.Remove(cluster);
            this.Pack();
            destinationStack.AddCluster(cluster);
        }

        /// <inheritdoc />
        public void CompactStack()
        {
            this.ForEach(
                c =>
                {
                    if (c is null)
                    {
                        return;
                    }

                    c.Pack();
                });

            this.Pack();
        }

        /// <inheritdoc />
        public IUndoRedoCluster GetLastCluster()
        {
            this.CompactStack();
            return this.LastOrDefault();
        }

        /// <inheritdoc />
        public void RemoveEmptyClusters()
        {
            this.CompactStack();

            for (var i = 0; i <= this.Count - 1; i += 1)
            {
                if (this[i].Count <= 0)
                {
                    this[i] = null;
                }
            }

            this.CompactStack();
        }

        /// <summary>
        ///     Clear first n clusters.
        /// </summary>
        /// <param name="n">Amount of first clusters to clear. Starts from 0. </param>
        public void DiscardClusters(int n)
        {
            // n must not exceed Count or the indexer throws; n = 0 changes nothing before Pack.
            for (var i = 0; i <= n - 1; i++)
            {
                this[i] = null;
            }

            this.Pack();
        }
    }
}
