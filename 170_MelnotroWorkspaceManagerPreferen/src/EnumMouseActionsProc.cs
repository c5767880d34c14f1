/*
 * Adapts a delegate to IEnumMouseActionsProc: each Callback call passes the mouse action kind
 * straight to the delegate given at construction.
 */
using Melnotro.WorkspaceManager.Core;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class EnumMouseActionsProc(EnumMouseActionsProc.EnumMouseActionsDelegate callback) : IEnumMouseActionsProc
    {
        private EnumMouseActionsDelegate callback = callback;

        public void Callback(TMouseActionKind argMouseActionKind)
        {
            callback.Invoke(argMouseActionKind);
        }

        public delegate void EnumMouseActionsDelegate(TMouseActionKind mouseActionKind);
    }
}
