// Namespaces that files of this part import and that hold no type they use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Har.Base.Design.Interfaces.HarnessDefinition { internal static class NamespaceMarker { } }
namespace Melnotro.Har.Base.Utils.DataExchange { internal static class NamespaceMarker { } }
namespace Melnotro.Har.LayoutDrawing.ECO { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Objects.Harness { internal static class NamespaceMarker { } }
namespace RT_Workspace.Closeable { internal static class NamespaceMarker { } }
