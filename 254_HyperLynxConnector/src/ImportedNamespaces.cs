// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace HyperLynxConnector.CustomClasses { }
namespace HyperLynxConnector.CustomClasses.MatchingRule { }
namespace HyperLynxConnector.HSPICE { }
namespace HyperLynxConnector.WPF.Brivovo { }
namespace Melnotro.Sdk { }
namespace Melnotro.SDK.Types.PCBEnum { }
namespace Melnotro.DataBase { }
namespace Melnotro.PCB { }
namespace Melnotro.Panels { }
namespace Melnotro.DXP { }
namespace PCB.Interfaces { }
namespace IO { }
namespace EDUtils { }
namespace CAD.Interfaces { }
namespace DXPKernel { }
namespace StandardServer { }
namespace DevExpress.Utils.Drawing.Helpers { }
