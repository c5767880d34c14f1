// Namespaces that files of the schematic parts (136) import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Edp.Interfaces.Settings { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.Base.Mapi { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.Classes { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.DMInterfaces { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.PrimInterfaces { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.Services.Compilation { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.TEMP { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.DataModel.TextPlacement { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.DocumentService { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.Esys { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.Sch { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.SchematicInterfaces.EditorRequests { internal static class NamespaceMarker { } }
