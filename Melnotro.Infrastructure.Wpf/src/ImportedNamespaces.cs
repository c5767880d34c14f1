// Namespaces that files of other parts import and that hold no type these files use. A namespace
// only reaches other assemblies through a type, so each holds one internal marker.
namespace Melnotro.Infrastructure.Wpf.UndoRedo { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Wpf.Views { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Wpf.Validation { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Wpf.Windows.Assets { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Wpf.Editors { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Wpf.Messaging { internal static class NamespaceMarker { } }
