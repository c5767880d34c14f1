// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
    /// <summary>The control that hosts a master row's detail content; it knows that row.</summary>
    public class DetailContentControl : ContentControl {
        public RowData MasterRowData { get; set; }
    }
}
