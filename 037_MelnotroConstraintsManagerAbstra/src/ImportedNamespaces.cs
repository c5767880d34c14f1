// Namespaces that files of later parts import and that hold no type these files use; declared here
// so that their using directives resolve. A namespace reaches other assemblies only through a type
// in it, so each holds one internal marker class that nothing uses.
namespace Melnotro.ConstraintsManager.Abstractions.Services { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.PredefinedValues { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Validation { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Globalization { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Editing { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Contract { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Utils { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.UI { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.DomainServices { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.DataModel.Rules { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.DataModel.ImportExport { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Rules { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Rules.Placement { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Rules.ProjectData { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Layers { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Layers.Sets { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Abstractions.Primitives { internal static class NamespaceMarker { } }
