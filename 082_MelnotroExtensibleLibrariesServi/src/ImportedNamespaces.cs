// Namespaces that files of this part import and that hold no type they use; each marker class
// lets the using directives resolve.
namespace Melnotro.ExtensibleLibraries.System { internal static class NamespaceMarker { } }
namespace Melnotro.ExtensibleLibraries.Common.System { internal static class NamespaceMarker { } }
