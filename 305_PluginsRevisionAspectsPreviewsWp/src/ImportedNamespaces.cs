// Namespaces the part's files import that no file declares.
namespace VaultExplorer.Common.Wpf.Classes.Grid { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Controlls.DataGrid { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Controlls.Popup { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Objects { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Utils.Wpf { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Views.RevisionAspectsView { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Utils.GridTreeViewExtensions { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.ViewModels.MenuItems { internal static class NamespaceMarker { } }

