// Namespaces that files of this part import and that hold no type these files use; each holds one
// internal marker class.
namespace Plugins.RevisionAspects.Datasheet.Wpf.Models { internal static class NamespaceMarker { } }
namespace Plugins.RevisionAspects.Datasheet.Wpf.Views { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Utils.MelnotroUtils { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Utils.Common { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Interfaces { internal static class NamespaceMarker { } }
