// Stands in for the native host program's network activity monitor
// (RT_NetworkActivityMonitor.INetworkActivityMonitor): the host stand-in works offline, so the
// user's preferences allow no network area.
using RT_NetworkActivityMonitor;
using RT_NetworkActivityMonitor.Common;

namespace Host
{
    public class HostNetworkActivityMonitor : INetworkActivityMonitor
    {
        public bool AllowedInPreferences(TAllowedNetworkArea argArea, bool stayQuiet = false) => false;
    }
}
