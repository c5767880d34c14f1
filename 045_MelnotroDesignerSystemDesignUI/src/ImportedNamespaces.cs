// Namespaces this part's files import and use nothing from; no file of the tree declares them.
namespace Melnotro.Designer.SystemDesign.Common.Constants { internal static class NamespaceMarker { } }
namespace Melnotro.Designer.SystemDesign.Common.Exceptions { internal static class NamespaceMarker { } }
namespace Melnotro.Designer.SystemDesign.UI.Context { internal static class NamespaceMarker { } }
namespace Melnotro.Designer.SystemDesign.UI.Models { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.EditorManager.CustomStyles { internal static class NamespaceMarker { } }
