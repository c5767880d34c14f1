using System;
using Rt_EDMS;

namespace Plugins.ApprovalRequests.Wpf.Common
{
    /// <summary>
    /// The task action a request's action label names: the label is the action's name
    /// (eTaskActionType_&lt;label&gt;, case ignored); any other label is no defined action.
    /// </summary>
    public static class ActionTypeHelper
    {
        private const string Prefix = "eTaskActionType_";

        public static TTaskActionType GetActionKind(string actionKindText)
        {
            if (!string.IsNullOrWhiteSpace(actionKindText) &&
                Enum.TryParse(Prefix + actionKindText.Trim(), true, out TTaskActionType kind) &&
                Enum.IsDefined(typeof(TTaskActionType), kind))
            {
                return kind;
            }
            return TTaskActionType.eTaskActionType_UnDefined;
        }
    }
}
