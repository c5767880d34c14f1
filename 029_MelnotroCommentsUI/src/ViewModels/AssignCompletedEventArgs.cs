/*
 * Event arguments holding a single read-only flag, IsPending, fixed when constructed.
 */
using System;

namespace Melnotro.Comments.UI.ViewModels
{
    public class AssignCompletedEventArgs : EventArgs
    {
        public AssignCompletedEventArgs(bool isPending)
        {
            IsPending = isPending;
        }

        public bool IsPending { get; }
    }
}
