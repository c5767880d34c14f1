// Namespaces that the ActiveBOM's files import and that hold no type they use (an empty namespace
// does not exist for the compiler without a type).
namespace Melnotro.Dxp.Interfaces.Services.MessageLogging { internal static class NamespaceMarker { } }
namespace Melnotro.BOM.Exceptions { internal static class NamespaceMarker { } }
