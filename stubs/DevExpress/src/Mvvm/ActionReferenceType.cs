// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Mvvm {
    /// <summary>How a messenger holds the actions registered with it.</summary>
    public enum ActionReferenceType {
        WeakReference
    }
}
