// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Core {
    /// <summary>An element that takes objects into its logical tree.</summary>
    public interface ILogicalChildrenContainer {
        void AddLogicalChild(object child);
        void RemoveLogicalChild(object child);
    }
}
