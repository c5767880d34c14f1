// Namespaces that files of this part import and that hold nothing they use.
namespace SelsaRix.Utils { internal static class NamespaceMarker { } }
namespace SelsaRix.InfoReader { internal static class NamespaceMarker { } }
