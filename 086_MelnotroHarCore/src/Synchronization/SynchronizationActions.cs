/*
 * Holds synchronization actions in two lists and hands them out as one sequence: every remove
 * action comes first, then every add-or-update action, each group in the order it was added. The
 * order in which the two Add methods are called therefore does not matter. Clear empties both
 * lists.
 */
#region Using directives.

using System.Collections.Generic;

using Melnotro.Har.Core.Synchronization.Actions;
using System.Collections;

#endregion

namespace Melnotro.Har.Core.Synchronization
{
    internal class SynchronizationActions : IEnumerable<HarnessSynchronizationActionBase>
    {
        /// <summary>
        /// Kept apart from the add-or-update list so that enumeration can put removals first.
        /// </summary>
        private readonly List<HarnessSynchronizationActionBase> synchronizationRemoveActions = new List<HarnessSynchronizationActionBase>();
        private readonly List<HarnessSynchronizationActionBase> synchronizationAddOrUpdateActions = new List<HarnessSynchronizationActionBase>();

        public SynchronizationActions()
        {

        }

        public void AddSynchronizationRemoveAction(HarnessSynchronizationActionBase action)
        {
            synchronizationRemoveActions.Add(action);
        }

        public void AddSynchronizationAddOrUpdateAction(HarnessSynchronizationActionBase action)
        {
            synchronizationAddOrUpdateActions.Add(action);
        }

        public void Clear()
        {
            synchronizationRemoveActions.Clear();
            synchronizationAddOrUpdateActions.Clear();
        }

        /// <summary>
        /// Enumeration is lazy over the live lists, so adding an action while iterating makes the
        /// List enumerator throw.
        /// </summary>
        public IEnumerator<HarnessSynchronizationActionBase> GetEnumerator()
        {
            //first actions to remove
            foreach (HarnessSynchronizationActionBase removeAction in synchronizationRemoveActions)
            {
                yield return removeAction;
            }
            //then actions to add or update
            foreach (HarnessSynchronizationActionBase addOrUpdateAction in synchronizationAddOrUpdateActions)
            {
                yield return addOrUpdateAction;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
