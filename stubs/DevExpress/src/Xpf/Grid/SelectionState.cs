// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid {
    /// <summary>How a grid row or cell is selected: not at all, selected, focused, or both.</summary>
    public enum SelectionState {
        None,
        Selected,
        Focused,
        FocusedAndSelected
    }
}
