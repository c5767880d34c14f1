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
namespace Melnotro.ConstraintsManager.Common { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Constants { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Core.Utilities { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Del { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Globalization { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Globalization.Units { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Models { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.ValueHandlers { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.ScopeParts { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Rules.RoutingRules { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Rules.Electrical { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Implementations.DataSerializers { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Domain { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Data { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Infrastructure.DataModel { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Infrastructure.ComponentModel { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Definitions { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Definitions.Classes { internal static class NamespaceMarker { } }
