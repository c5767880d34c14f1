// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
namespace DevExpress.Xpf.Editors {
    /// <summary>
    /// 183 names this namespace in a using directive but calls nothing of it: this internal
    /// marker only makes the namespace exist.
    /// </summary>
    internal static class NamespaceMarker {
    }
}
