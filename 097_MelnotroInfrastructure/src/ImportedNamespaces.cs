// Namespaces that files of other parts import and that hold no type these files use; declared here
// so that their using directives resolve. A namespace reaches other assemblies only through a type
// in it (an empty declaration leaves nothing in the assembly), so each holds one internal marker
// class that nothing uses.
namespace Melnotro.Infrastructure.Logging { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Events { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Composition.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Data.Xml { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Data.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.AutoMapper { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Collections.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Commands.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Commands.Helpers { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Commands.Implementation.Commands.MultiCommands { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Commands.ViewModels { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Composition.IoC { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Contract.ClientServerInterface { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Defaults { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Dimensional { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Documents { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Editing { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Forms.Messages { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Localization { internal static class NamespaceMarker { } }
// GalaSoftMessenger itself stands in Melnotro.Infrastructure.Messaging.
namespace Melnotro.Infrastructure.Messaging.GalaSoft { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Moman { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Notification { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.ObjectPropertiesInfo { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Presentation { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Provider { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Serialization.Json { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Settings.Json { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Tracing { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.UI { internal static class NamespaceMarker { } }
namespace Melnotro.Infrastructure.Units { internal static class NamespaceMarker { } }
