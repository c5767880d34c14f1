// Namespaces the part's files import that no file declares.
namespace Melnotro.Controls.WPF.Extensions { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Extensions { internal static class NamespaceMarker { } }
namespace VaultExplorer.Common.Wpf.Components.Dialogs { internal static class NamespaceMarker { } }
namespace VaultExplorer.Source_Code.Views.Wpf { internal static class NamespaceMarker { } }
