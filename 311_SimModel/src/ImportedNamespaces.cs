// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty (an empty namespace does not exist for the compiler without a type).
namespace RT_Types { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.Utilities { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Implementations { internal static class NamespaceMarker { } }
namespace SimModel.BaseModels { internal static class NamespaceMarker { } }
namespace SimModel.Models.Library { internal static class NamespaceMarker { } }
