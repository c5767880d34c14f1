// Namespaces that files of other parts import and that hold no type these files use. A namespace
// only reaches other assemblies through a type, so each holds one internal marker.
namespace Melnotro.Infrastructure.Wpf.Generic.Model { internal static class NamespaceMarker { } }
