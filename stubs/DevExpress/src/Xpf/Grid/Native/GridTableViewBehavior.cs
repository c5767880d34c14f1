// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid.Native {
    /// <summary>
    /// What a table view does in answer to the user. The stand-in grid has no drag selection: a
    /// mouse move over it selects nothing, whatever it hits.
    /// </summary>
    public class GridTableViewBehavior : DataViewBehavior {
        public GridTableViewBehavior(TableView view) : base(view) {
        }
        protected virtual MouseMoveSelectionBase GetMouseMoveSelection(IDataViewHitInfo hitInfo) {
            return MouseMoveSelectionNone.Instance;
        }
    }

    /// <summary>How a mouse move with the button down extends the selection.</summary>
    public abstract class MouseMoveSelectionBase {
    }

    /// <summary>A mouse move that selects nothing.</summary>
    public sealed class MouseMoveSelectionNone : MouseMoveSelectionBase {
        public static readonly MouseMoveSelectionNone Instance = new MouseMoveSelectionNone();
        private MouseMoveSelectionNone() {
        }
    }

    /// <summary>What a point of a view hits (a row, a cell, a header ...).</summary>
    public interface IDataViewHitInfo {
    }
}
