// Namespaces that files of this part import and that hold no type these files use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Dxp.Classes.V1 { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.V1 { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.V1 { internal static class NamespaceMarker { } }
