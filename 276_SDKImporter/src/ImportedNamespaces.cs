// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace CRLib.PCB.Modules { }
namespace CRLib.SCH.Elements { }
namespace CRLib.Shapes { }
namespace CRLib.UI.Common { }
namespace CRLib.Xml { }
namespace CRLib.Xml.Nets { }
namespace CRLib.Xml.PowerPlanes { }
namespace CRLib.Xml.Traces { }
namespace ExtensionMethods { }
namespace Importer_Zuken_PCB.PCB.SchematicReferences { }
namespace Melnotro.AD.Common { }
namespace Melnotro.AD4HAPI { }
namespace Melnotro.Common.DesignData { }
namespace Melnotro.POLib { }
namespace Melnotro.SDK.PCB.Primitives { }
namespace Melnotro.ServiceComponents.Zuken.CR5000 { }
namespace Melnotro.ServiceComponents.Zuken.CR5000.PCB { }
namespace Melnotro.ServiceComponents.Zuken.CR5000.SCH { }
namespace SDK { }
namespace SDKImporter.Common.Intf { }
namespace SDKImporter.ECoreDatabase { }
namespace SDKImporter.Enumerators { }
namespace SDKImporter.Helpers { }
namespace SDKImporter.Importers { }
namespace SDKImporter.Interfaces { }
namespace CRLib.PCB.Primitive { }
namespace Importer_Zuken_CR5000 { }
namespace PCB.TypeConstants { }
namespace SDKImporter.Stream { }
namespace SDKImporter.Zuken.CR5000.CIF { }
namespace SDKImporter.Zuken.CR5000.Schematic { }
namespace SDKImporter.Zuken.Properties { }
namespace CLib { }
