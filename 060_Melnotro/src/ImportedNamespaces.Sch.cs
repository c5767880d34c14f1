// Namespaces that files of the schematic parts import and that hold no type they use; each
// holds one internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Edp.Classes.Collections { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.DataSet { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.DevKit { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.Implementation { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.MD { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.RecordParameters { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.ThreeStatesSettingStorage { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.Utils.CursorManager { internal static class NamespaceMarker { } }
