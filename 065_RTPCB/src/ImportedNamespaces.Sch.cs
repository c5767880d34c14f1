// Namespaces that files of the schematic parts (136) import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Edp.Interfaces.Settings { internal static class NamespaceMarker { } }
