/*
 * Lets an external host report HTML view loading-state changes. The host calls Invoke through the
 * declared dispatch id, which forwards the flag to the supplied callback. Support queries succeed
 * for the base class's services and this class's own name.
 */
using System;
using DXP;

namespace VaultExplorer.Classes.SDK
{
    public class HTMLViewLoadingStateChangedEvent : SupportService, IHTMLViewLoadingStateChangedEvent
    {
        private readonly Action<bool> callBack;

        public HTMLViewLoadingStateChangedEvent(Action<bool> callBack)
        {
            this.callBack = callBack;
        }

        [System.Runtime.InteropServices.DispId(5944)]
        public void Invoke(bool argLoadingState)
        {
            // A null callback makes Invoke do nothing.
            this.callBack?.Invoke(argLoadingState);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) || argServiceName == nameof(HTMLViewLoadingStateChangedEvent);
        }
    }
}
