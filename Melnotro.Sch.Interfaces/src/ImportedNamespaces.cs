// Namespaces that files of other parts import and that hold no type these files use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Sch.Interfaces.Geometry { internal static class NamespaceMarker { } }
