// Namespaces the part's files import that hold no type of their own yet (an empty namespace does
// not exist for the compiler).
namespace Melnotro.BOM.Export.Contracts.JsonConversion { internal static class NamespaceMarker { } }
