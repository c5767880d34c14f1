// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
    public static class GlobalEventManagerHelper {
        /// <summary>Registers a class handler of the routed event for the type (EventManager).</summary>
        public static void RegisterPriorityClassHandler(Type classType, RoutedEvent routedEvent, Delegate handler, bool handledEventsToo) {
            EventManager.RegisterClassHandler(classType, routedEvent, handler, handledEventsToo);
        }
    }
}
