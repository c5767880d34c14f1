/*
 * Groups several undoable actions into one, so they run and roll back together. The revert flag
 * flips the direction: executing plays each member's rollback, and rolling back replays each
 * member's execute. Members run in the order the sequence yields them, and rollback uses that same
 * forward order rather than reversing it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class CompoundAction: IUserAction
    {
        private readonly IEnumerable<IUserAction> actions;
        private readonly bool revert;

        public CompoundAction(IEnumerable<IUserAction> actions)
        {
            this.actions = actions ?? new IUserAction[0];
            // Sources is built once here, so CanApply reflects the members present at
            // construction; a null or empty input gives an empty array.
            Sources = this.actions?.Select(action => action.Source).ToArray();
        }

        public CompoundAction(IEnumerable<IUserAction> actions, bool revert) : this(actions)
        {
            this.revert = revert;
        }

        public bool IsRevert => revert;

        /// <summary>
        /// Explicit implementation with no setter and no assignment, so Source read through
        /// IUserAction is null for a compound; matching goes through Sources and CanApply instead.
        /// </summary>
        ConnectionAddressModel IUserAction.Source { get; }

        public ConnectionAddressModel[] Sources { get; }

        public IEnumerable<IUserAction> Actions => actions;

        public void ExecuteAction()
        {
            foreach (var action in actions)
            {
                if (revert)
                {
                    action.RollbackAction();
                }
                else
                {
                    action.ExecuteAction();
                }
            }
        }

        public void RollbackAction()
        {
            foreach (var action in actions)
            {
                if (revert)
                {
                    action.ExecuteAction();
                }
                else
                {
                    action.RollbackAction();
                }
            }
        }

        public bool CanApply(ConnectionAddressModel source)
        {
            return Sources.Contains(source);
        }
    }
}
