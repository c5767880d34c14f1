// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid {
    /// <summary>When a click opens a cell's editor: as the view decides, or on mouse down in a focused cell.</summary>
    public enum EditorShowMode {
        Default,
        MouseDownFocused,
    }
}
