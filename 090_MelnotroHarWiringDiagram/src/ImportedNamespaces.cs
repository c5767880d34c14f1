// Namespaces that files of this part import and that hold no type they use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Har.WiringDiagram.DataLayer { internal static class NamespaceMarker { } }
namespace Melnotro.Har.WiringDiagram.DesignUtils.Utils { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Base.Utilities { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Consts { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Objects.Container { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Layer2Base.Renderer { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Layer2Base.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Tx { internal static class NamespaceMarker { } }
namespace Melnotro.UDM { internal static class NamespaceMarker { } }
namespace RobotManager { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Objects.Container.Harness { internal static class NamespaceMarker { } }
namespace Melnotro.Tx.Logging.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.UDM.QueryEngine.Base { internal static class NamespaceMarker { } }

// The class the auto-connector imports statically (`using static ...Consts.LibRefConsts`) and uses
// nothing of.
namespace Melnotro.Sch.DataModel.Consts { internal static class LibRefConsts { } }
