// Namespaces the part's files import that no part declares and from which they use nothing.
namespace Melnotro.Har.Validation.Checks.Attributes { internal static class NamespaceMarker { } }
namespace Melnotro.Har.WiringDiagram.Validation { internal static class NamespaceMarker { } }
