// Namespaces that files of this part import and that hold no type they use; each holds one
// internal marker class, since an empty namespace does not reach another assembly.
namespace Melnotro.Edp.Classes.Events { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.StrongReferences { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.Base { internal static class NamespaceMarker { } }
namespace Melnotro.Sch.DataModel.SchematicLibrary { internal static class NamespaceMarker { } }
namespace RT_Consts { internal static class NamespaceMarker { } }
namespace RT_EdCore { internal static class NamespaceMarker { } }
