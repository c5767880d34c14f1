// Namespaces that the BOM parts import and that hold no type of their own yet (an empty namespace
// does not exist for the compiler, nor reach another assembly without a type).
namespace Melnotro.BOM.Contracts { internal static class NamespaceMarker { } }
namespace Melnotro.BOM.Common { internal static class NamespaceMarker { } }
namespace Melnotro.BOM.Common.Dcr { internal static class NamespaceMarker { } }
namespace Melnotro.BOM.DataSources { internal static class NamespaceMarker { } }
namespace Melnotro.BOM.ExtendedOptions { internal static class NamespaceMarker { } }
