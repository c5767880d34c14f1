// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Data.TreeList {
    /// <summary>
    /// The tree names this namespace in using directives (021) but calls nothing of it: this
    /// internal marker only makes the namespace exist.
    /// </summary>
    internal static class NamespaceMarker {
    }
}
