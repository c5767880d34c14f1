// Namespaces the part's files import that no part declares and from which they use nothing.
namespace Melnotro.Com { internal static class NamespaceMarker { } }
namespace Melnotro.Workspace.Core { internal static class NamespaceMarker { } }
