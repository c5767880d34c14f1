using RT_ClientServerInterface;
using DXP;

namespace Melnotro.InternalOptions
{
    partial class InternalOptions
    {
        /// <summary>
        /// An option was registered, redefined or removed: the client and its plug-ins are told
        /// that the internal options changed.
        /// </summary>
        private void NotificationHandler(object sender, string argName)
        {
            GlobalVars.Client?.BroadcastNotification(new BaseNotification(Consts.cSystemNotification, Consts.cInternalOptionsChanged, argName));
        }
    }
}
