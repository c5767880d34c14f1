// Namespaces that files of the design reuse parts (253) import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Dxp.Classes.Utils.Extensions { internal static class NamespaceMarker { } }
