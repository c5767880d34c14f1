/*
 * Holds one user-level undo step as an ordered list of elementary UndoRedoObject changes.
 * InvertClusterAction turns the list into its opposite: it inverts each item and reverses the
 * order, so the last change is undone first. PerformActionOnCluster then runs the items in list
 * order, and NotifyAssistants reports the affected graphical objects in one notification.
 * Replicate builds a separate cluster from item copies, and RemoveAll drops every item that refers
 * to a given object.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Undo
{
    /// <summary>
    ///     Reversing the cluster has 2 steps:<br />1) reverting every item<br />2) reversing the content {ABCDE -> EDCBA}
    /// </summary>
    public class UndoRedoCluster :
        List<UndoRedoObject>,
        IUndoRedoCluster
    {
        /// <inheritdoc />
        public void Dispose()
        {
            this.Clear();
        }

        /// <inheritdoc />
        public void AddUndoRedoObject(UndoRedoObject p)
        {
            this.Add(p);
        }

        /// <inheritdoc />
        public void InvertClusterAction()
        {
            ForEach(p => p?.InvertAction());

            // The loop runs Count / 2 times and swaps mirrored pairs. With five items, indices 0
            // and 4 swap, then 1 and 3, and index 2 stays put. With zero or one item the body
            // never runs.
            for (var i = 0; i < ((Count / 2) - 1) + 1; i++)
            {
                var temp = this[Count - 1 - i];
                this[Count - 1 - i] = this[i];
                this[i] = temp;
            }
        }

        /// <inheritdoc />
        public void PerformActionOnCluster()
        {
            this.ForEach(o => o?.PerformAction());
        }

        /// <inheritdoc />
        public void NotifyAssistants()
        {
            var notification = new UndoObjectNotification();


            this.ForEach(o =>
            {
                if (o?.BasicContainer is IGraphicalObject owner)
                {
                    notification.AddObjectWithCode(owner, o.ActionCode);
                }
            });


            UndoRedoServices.AssistantManager.Notify(notification);
        }

        /// <inheritdoc />
        public UndoRedoCluster Replicate()
        {
            var newCluster = new UndoRedoCluster();

            this.ForEach(o =>
            {
                if (o != null)
                {
                    newCluster.AddUndoRedoObject(o.Replicate());
                }
            });

            return newCluster;
        }


        /// <inheritdoc />
        public void RemoveAll(IGraphicalObject obj)
        {
            this.RemoveAll(o => ReferenceEquals(o.BasicContainer, obj));
        }
    }
}
