// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Xpf.Bars {
    /// <summary>Keeps the popup menus that are open and tells when that set changes.</summary>
    public static class PopupMenuManager {
        static readonly List<PopupMenu> openedPopups = new List<PopupMenu>();
        public static event EventHandler OpenedPopupsChanged;
        public static bool IsAnyPopupOpened { get { return openedPopups.Count > 0; } }
        internal static void OnOpened(PopupMenu popup) {
            if(openedPopups.Contains(popup))
                return;
            openedPopups.Add(popup);
            OpenedPopupsChanged?.Invoke(null, EventArgs.Empty);
        }
        internal static void OnClosed(PopupMenu popup) {
            if(openedPopups.Remove(popup))
                OpenedPopupsChanged?.Invoke(null, EventArgs.Empty);
        }
        /// <summary>Closes every open popup menu (a click outside them).</summary>
        internal static void CloseAllPopups() {
            foreach(var popup in openedPopups.ToArray())
                popup.IsOpen = false;
        }
    }
}
