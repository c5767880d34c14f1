// Namespaces that files of this part import and that hold no type they use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace EDPInterfaces { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.DocumentObjects.Enums { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.Logging { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Interfaces.SchematicEditor { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Base.Objects.SCH { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.EngineObjects.BaseObjects.Enums { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Layer2Base.BaseClasses { internal static class NamespaceMarker { } }
namespace Melnotro.Workspace.DesignDocument { internal static class NamespaceMarker { } }
namespace Melnotro.Workspace.Utilities { internal static class NamespaceMarker { } }
namespace Melnotro.Workspace.DesignDocument.Interfaces { internal static class NamespaceMarker { } }

// The enum the ECO base imports statically (`using static SCHInterfaces.TSchParameterKind`) and uses
// nothing of.
namespace SCHInterfaces { internal enum TSchParameterKind { } }
