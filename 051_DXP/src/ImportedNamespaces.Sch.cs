// Namespaces that files of the schematic parts import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Dxp.Classes.Basic { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Classes.Util { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Classes.Vault { internal static class NamespaceMarker { } }
