// Namespaces that the files of this part import (from other versions of the code) and that hold
// nothing they use: declared empty, so the imports stand.

namespace RT_SYS { }
namespace RT_GEN { }
namespace RT_EXTERNALLIB { }
namespace RT_CAddAPI { }
namespace DXP.StrUtils { }
namespace DXP.FileUtils { }
namespace DXP.FileCtrl { }
namespace DXP.DelphiStrings { }
namespace DXP.DelphiStreams { }
namespace DXP.Controls { }
namespace DXP.Basic.CoordPolyTyp { }
namespace Melnotro.AD { }
namespace Melnotro.Dxp.Classes.Core { }
namespace Melnotro.Dxp.Classes.PCB { }
namespace Melnotro.Dxp.Interfaces.Core.V7.Base { }
namespace Melnotro.Dxp.Interfaces.Core.V7.Sch { }
namespace Melnotro.Dxp.Interfaces.General.Structures { }
namespace Melnotro.Dxp.Interfaces.Geometry { }
namespace Melnotro.Dxp.Interfaces.Migration { }
namespace Melnotro.Dxp.Interfaces.RtPcb { }
namespace Melnotro.Edp.Interfaces.Systems.Base { }
namespace Melnotro.Edp.Interfaces.Systems.Io { }
namespace Melnotro.Importer.Expedition.Ces.IO { }
namespace Melnotro.ImporterServices.Internals { }
namespace Melnotro.Importers.Common.Basic { }
namespace Melnotro.Importers.Common.ErrorFixer { }
namespace Melnotro.Importers.Common.Extensions { }
namespace Melnotro.Importers.Common.Utils.CompareUtils { }
namespace Melnotro.Importers.Common.Utils.Upm { }
namespace Melnotro.Importers.Common.Utils.XML { }
namespace Melnotro.Importers.Common.XCore { }
namespace Melnotro.Importers.Expedition.Utils.Log { }
namespace RT_Importer_Common { }
namespace Melnotro.Importer.Dratatia { }
