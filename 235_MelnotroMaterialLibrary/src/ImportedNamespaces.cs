// Namespaces that files of the material library's plug-in (107) and of the layer stack manager
// import and that hold no type they use; each marker class lets the using directives resolve.
namespace Melnotro.MaterialLibrary.Abstractions { internal static class NamespaceMarker { } }
namespace Melnotro.MaterialLibrary.Model.Handlers { internal static class NamespaceMarker { } }
namespace Melnotro.MaterialLibrary.UiTheming { internal static class NamespaceMarker { } }
