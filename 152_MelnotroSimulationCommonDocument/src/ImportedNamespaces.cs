// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty (an empty namespace does not exist for the compiler without a type).
namespace ADPointEditor { internal static class NamespaceMarker { } }
namespace SmartLib { internal static class NamespaceMarker { } }
namespace SDFReader { internal static class NamespaceMarker { } }
namespace Melnotro.Collections { internal static class NamespaceMarker { } }
namespace Melnotro.Common.Core.Kernel { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Classes.Props { internal static class NamespaceMarker { } }
namespace Melnotro.Edp.Classes.Props { internal static class NamespaceMarker { } }
namespace Melnotro.Mvvm { internal static class NamespaceMarker { } }
namespace Melnotro.RDF { internal static class NamespaceMarker { } }
namespace Melnotro.Dxp.Interfaces.SIM.DocumentHandler { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Helpers.Xml { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Models.DesignCheckWarnings { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Performance { internal static class NamespaceMarker { } }
namespace Melnotro.Simulation.Common.DocumentViews.Helpers.RdfConverters
{
    internal static class NamespaceMarker { }
    // Named by an alias in DataSource.cs that nothing reads.
    internal static class TypeConverter { }
}
