/*
 * Forwards each new-location notification received through Invoke to the callback given at
 * construction; with a null callback, Invoke does nothing.
 */
using System;

namespace Workflow.Util
{ 
    public class HTMLViewLocationChangeEvent : DXP.SupportService, DXP.IHTMLViewLocationChangeEvent
    {
        private Action<string> callBack;

        public HTMLViewLocationChangeEvent(Action<string> callBack)
        {
            this.callBack = callBack;
        }

        [System.Runtime.InteropServices.DispId(4565)]
        public void Invoke(string argNewLocation) => callBack?.Invoke(argNewLocation);

        protected override bool SupportsServiceImpl(string argServiceName)
            => base.SupportsServiceImpl(argServiceName) || argServiceName == nameof(HTMLViewLocationChangeEvent);
    }
}
