// Namespaces the part's files import that hold no type of their own (an empty namespace does not
// exist for the compiler).
namespace Melnotro.BOM.Documents { internal static class NamespaceMarker { } }
