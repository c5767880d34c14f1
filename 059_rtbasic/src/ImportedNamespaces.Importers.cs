// Namespaces that files of the importer parts (094) import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Rt_Library { internal static class NamespaceMarker { } }
namespace Rt_Units { internal static class NamespaceMarker { } }
