// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace KiCadLib.SCH.SCH { }
namespace KiCadLib.SCH.Base { }
namespace SDKImporter.Devices.Melnotro.ParseHelpers { }
namespace SDKImporter.DocumentBuilder { }
namespace Melnotro.Btf { }
namespace Melnotro.Btf.Model { }
namespace Melnotro.SDK.KicadImporter.Globals { }
namespace Melnotro.Collections { }
namespace Melnotro.DB { }
namespace Melnotro.Board { }
namespace Melnotro.Common { }
namespace Melnotro.Utils { }
namespace DataModel.Geometry { }
namespace DataModel.Enums { }
namespace DataModel.Objects.Component.Cosmetic { }
namespace Importer_KiCad.Common.Import { }
namespace Importer_KiCad.Design.Documents.PCB { }
namespace Importer_KiCad.Design.Graphics { }
namespace SDKImporter.KiCad.PCB.Guids { }
