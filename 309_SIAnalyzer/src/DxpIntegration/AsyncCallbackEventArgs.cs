/*
 * Carries the captured source object and the COM async result to event handlers.
 */
using System;

namespace SIAnalyzer.DxpIntegration
{
    public class AsyncCallbackEventArgs : EventArgs
    {
        public object Source { get; set; }
        public object Result { get; set; }
    }
}
