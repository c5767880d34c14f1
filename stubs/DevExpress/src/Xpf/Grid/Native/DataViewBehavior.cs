// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Grid.Native {
    /// <summary>
    /// What a view does in answer to the user, kept apart from the view so that a derived view can put
    /// in its own (through the view's CreateViewBehavior). The view makes it when it first joins a grid.
    /// </summary>
    public class DataViewBehavior {
        public DataViewBehavior(DataViewBase view) {
            View = view;
        }
        /// <summary>The view this behaviour belongs to.</summary>
        public DataViewBase View { get; }
    }
}
