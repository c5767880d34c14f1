// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Bars {
    /// <summary>A popup that lists bar items; the PopupMenuManager knows while it is open.</summary>
    public class PopupMenu : Popup {
        public PopupMenu() {
            Items = new ObservableCollection<BarItem>();
        }
        public ObservableCollection<BarItem> Items { get; }
        protected override void OnOpened(EventArgs e) {
            base.OnOpened(e);
            PopupMenuManager.OnOpened(this);
        }
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            PopupMenuManager.OnClosed(this);
        }
    }
}
