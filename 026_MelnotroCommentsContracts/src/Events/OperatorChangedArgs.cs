/*
 * Event data with no members; raising the event is the whole message.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class OperatorChangedArgs : EventArgs
    {
    }
}
