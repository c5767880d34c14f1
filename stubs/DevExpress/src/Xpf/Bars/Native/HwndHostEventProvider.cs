// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;

namespace DevExpress.Xpf.Bars.Native {
    /// <summary>
    /// Tells whether anything listens to the mouse of hosted windows. Nothing in this stand-in
    /// listens, so HasListeners stays false and HasListenersChanged is never raised.
    /// </summary>
    public static class HwndHostEventProvider {
        public static event EventHandler HasListenersChanged;
        public static bool HasListeners { get { return false; } }
    }
}
