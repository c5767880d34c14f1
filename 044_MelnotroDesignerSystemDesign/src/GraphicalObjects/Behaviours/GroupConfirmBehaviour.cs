/*
 * Coordinates a yes/no confirmation shared by the container's behaviours whose
 * ConfirmGroupIdentity returns the same string, so the confirm action runs once per group.
 * ExecuteConfirmation reuses a decision that is already made or in progress within the group.
 * Otherwise it runs ConfirmAction itself and writes the outcome into every matching behaviour.
 * ResetGroup clears every such behaviour in the container regardless of identity, so the next
 * round asks again.
 */
using System;
using System.Linq;
using System.Threading;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class GroupConfirmBehaviour : BehaviourBase
    {
        public Func<IDrawingDocumentActions, bool> ConfirmAction { get; set; }

        public Func<string> ConfirmGroupIdentity { get; set; }

        /// <summary>
        /// Null means no decision yet; true or false is the group's recorded answer.
        /// </summary>
        public bool? IsConfirmed { get; set; }

        public bool IsConfirming { get; set; }

        public GroupConfirmBehaviour()
        {
        }

        public GroupConfirmBehaviour(Func<string> confirmGroupIdentity, Func<IDrawingDocumentActions, bool> confirmAction)
        {
            this.ConfirmGroupIdentity = confirmGroupIdentity;
            this.ConfirmAction = confirmAction;
        }

        public void ConfirmGroup()
        {
            foreach (GroupConfirmBehaviour behaviour in this.Container.GetAllBehaviours<GroupConfirmBehaviour>()
                         .Where(behaviour => behaviour.ConfirmGroupIdentity() == this.ConfirmGroupIdentity()))
                behaviour.IsConfirmed = true;
        }

        public bool? ExecuteConfirmation(IDrawingDocumentActions actions)
        {
            GroupConfirmBehaviour behaviour = this.GetItemAlreadyConfirming();
            if (behaviour != null)
            {
                // Another group member is mid-confirmation, so this thread polls every 100 ms
                // until that member finishes. The value then returned is this behaviour's own
                // IsConfirmed, which the finishing member sets through ConfirmGroup or
                // UnConfirmGroup.
                while (behaviour.IsConfirming)
                    Thread.Sleep(100);

                return this.IsConfirmed;
            }

            // Marking this behaviour as confirming before calling the action lets other members of
            // the group wait instead of asking again.
            this.IsConfirming = true;
            if (this.ConfirmAction(actions))
            {
                this.IsConfirming = false;
                this.ConfirmGroup();
                return true;
            }

            this.IsConfirming = false;
            this.UnConfirmGroup();
            return false;
        }

        public void ResetGroup()
        {
            foreach (GroupConfirmBehaviour behaviour in this.Container.GetAllBehaviours<GroupConfirmBehaviour>())
                behaviour.Reset();
        }

        public void UnConfirmGroup()
        {
            foreach (GroupConfirmBehaviour behaviour in this.Container.GetAllBehaviours<GroupConfirmBehaviour>()
                         .Where(behaviour => behaviour.ConfirmGroupIdentity() == this.ConfirmGroupIdentity()))
                behaviour.IsConfirmed = false;
        }

        /// <summary>
        /// The search includes this behaviour itself, so once it holds a decision, later calls
        /// return that decision without running the action.
        /// </summary>
        private GroupConfirmBehaviour GetItemAlreadyConfirming() =>
            this.Container.GetAllBehaviours<GroupConfirmBehaviour>()
                .Where(behaviour => behaviour.ConfirmGroupIdentity() == this.ConfirmGroupIdentity())
                .FirstOrDefault(c => c.IsConfirming || c.IsConfirmed.HasValue);

        private bool IsAnyItemAlreadyConfirming() =>
            this.Container.GetAllBehaviours<GroupConfirmBehaviour>()
                .Where(behaviour => behaviour.ConfirmGroupIdentity() == this.ConfirmGroupIdentity())
                .Any(c => c.IsConfirming);

        private void Reset()
        {
            this.IsConfirming = false;
            this.IsConfirmed = null;
        }
    }
}
