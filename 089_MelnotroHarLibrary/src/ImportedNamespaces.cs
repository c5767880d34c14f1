// Namespaces that files of this part import and that hold no type they use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Add_VC_FileToolsManager { internal static class NamespaceMarker { } }
namespace DXP.GenericRegistration.Interfaces { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.Utils.Assert { internal static class NamespaceMarker { } }
namespace Melnotro.Har.LibraryInterfaces { internal static class NamespaceMarker { } }
namespace Melnotro.Har.LibraryInterfaces.Compatibility { internal static class NamespaceMarker { } }
namespace Melnotro.Har.Serializer.FileFormat { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Base.Utils.Environment { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Artist.Utils { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.EngineObjects.Library { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.SchClipboard { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Utils.ManufacturerPartView { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.Layer2Base.PrintDoc { internal static class NamespaceMarker { } }
namespace PI { internal static class NamespaceMarker { } }
namespace PR { internal static class NamespaceMarker { } }
namespace RT_EdmsDragDrop { internal static class NamespaceMarker { } }
namespace RT_FileToolsInterface { internal static class NamespaceMarker { } }
namespace RT_Workspace.DragDrop { internal static class NamespaceMarker { } }
namespace Rt_Supplier { internal static class NamespaceMarker { } }
namespace SchServer { internal static class NamespaceMarker { } }
