// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
    public static class ContextLayoutManagerHelper {
        [ThreadStatic]
        static UIElement layoutSource;
        /// <summary>
        /// The handler runs after each layout pass of this thread's dispatcher: UIElement.LayoutUpdated
        /// is raised for every element after any layout pass, so one element of this thread serves.
        /// </summary>
        public static void AddLayoutUpdatedHandler(EventHandler handler) {
            if(layoutSource == null)
                layoutSource = new UIElement();
            layoutSource.LayoutUpdated += handler;
        }
    }
}
