/*
 * Adapts host HTML view notifications into managed callbacks. Each of the three event classes
 * stores a delegate given at construction and forwards the host's Invoke call to it. When the
 * delegate is null, the call does nothing. Each class also extends SupportService's service-name
 * check, so the host recognises it by its own event name as well as by any name the base accepts.
 */
using DXP;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ProjectHistory.Utility
{
    internal class HTMLViewJavascriptMessageReceivedEvent : SupportService, IHTMLViewJavascriptMessageReceivedEvent
    {
        private readonly JavascriptMessageReceivedHandle callback;

        public HTMLViewJavascriptMessageReceivedEvent(JavascriptMessageReceivedHandle callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Bridges the host's dispatch call to the callback and converts the action enum to the int
        /// that the out parameter expects.
        /// </summary>
        [DispId(6123)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Invoke(string argType, out int argAction, out string argName, out string argData)
        {
            // The out strings start empty so the host still gets defined values when no callback
            // is set; a callback may overwrite them.
            argName = string.Empty;
            argData = string.Empty;
            // If no callback is set, or the callback leaves the default, the host is told to run
            // its default script.
            var action = TJavascriptAction.TJS_RunDefaultJS;
            callback?.Invoke(argType, out action, out argName, out argData);
            argAction = (int)action;
        }

        protected override bool SupportsServiceImpl(string argServiceName)
            => base.SupportsServiceImpl(argServiceName) || argServiceName == "HTMLViewJavascriptMessageReceivedEvent";
    }

    internal class HTMLViewLoadingStateChangedEvent : SupportService, IHTMLViewLoadingStateChangedEvent
    {
        private readonly Action<bool> callBack;

        public HTMLViewLoadingStateChangedEvent(Action<bool> callBack)
        {
            this.callBack = callBack;
        }

        [DispId(5944)]
        public void Invoke(bool argLoadingState)
        {
            callBack?.Invoke(argLoadingState);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
            => base.SupportsServiceImpl(argServiceName) || argServiceName == "HTMLViewLoadingStateChangedEvent";
    }

    internal class HTMLViewLocationChangeEvent : SupportService, IHTMLViewLocationChangeEvent
    {
        private readonly Action<string> callBack;

        public HTMLViewLocationChangeEvent(Action<string> callBack)
        {
            this.callBack = callBack;
        }

        [DispId(4565)]
        public void Invoke(string argNewLocation)
        {
            callBack?.Invoke(argNewLocation);
        }

        protected override bool SupportsServiceImpl(string argServiceName)
            => base.SupportsServiceImpl(argServiceName) || argServiceName == "HTMLViewLocationChangeEvent";
    }
}
