/*
 * Lets an external host report the response code of an HTML view resource. The host calls Invoke
 * through the declared dispatch id, which forwards the integer code to the supplied callback.
 * Support queries also match this class's name.
 */
using System;
using DXP;

namespace VaultExplorer.Classes.SDK
{
    public class HTMLViewSetOnResourceResponseEvent : SupportService, IHTMLViewSetOnResourceResponseEvent
    {
        private readonly Action<int> callBack;

        public HTMLViewSetOnResourceResponseEvent(Action<int> callBack)
        {
            this.callBack = callBack;
        }

        [System.Runtime.InteropServices.DispId(5945)]
        public void Invoke(int argResponseCode)
        {
            // With no callback the code is dropped.
            this.callBack?.Invoke(argResponseCode);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) || argServiceName == nameof(HTMLViewSetOnResourceResponseEvent);
        }
    }
}
