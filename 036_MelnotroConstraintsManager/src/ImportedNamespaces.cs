// Namespaces that files of this and later parts import and that hold no type these files use;
// declared here so that their using directives resolve. A namespace reaches other assemblies only
// through a type in it, so each holds one internal marker class that nothing uses.
namespace Melnotro.ConstraintsManager.Generation { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.DataModel { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Commands { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Dimensional { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Comparison.Interfaces.Attributes { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Infrastructure.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Infrastructure.Molecules { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Infrastructure.ObjectModel { internal static class NamespaceMarker { } }
namespace Messaging { internal static class NamespaceMarker { } }
