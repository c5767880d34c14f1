/*
 * Lets an external host report that an HTML view moved to a new location. The host calls Invoke
 * through the declared dispatch id, which passes the location string to the supplied callback.
 * Support queries also accept this class's own name.
 */
using System;
using DXP;

namespace VaultExplorer.Classes.SDK
{
    public class HTMLViewLocationChangeEvent : SupportService, IHTMLViewLocationChangeEvent
    {
        private Action<string> callBack;

        public HTMLViewLocationChangeEvent(Action<string> callBack)
        {
            this.callBack = callBack;
        }

        [System.Runtime.InteropServices.DispId(4565)]
        public void Invoke(string argNewLocation)
        {
            // A null callback makes the notification a no-op.
            this.callBack?.Invoke(argNewLocation);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) || argServiceName == nameof(HTMLViewLocationChangeEvent);
        }
    }
}
