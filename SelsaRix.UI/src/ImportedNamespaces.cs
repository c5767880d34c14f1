// Namespaces that files of the add-ins import and that hold nothing they use.
namespace SelsaRix.UI.Dashboard { internal static class NamespaceMarker { } }
namespace SelsaRix.UI.DataProviders { internal static class NamespaceMarker { } }
