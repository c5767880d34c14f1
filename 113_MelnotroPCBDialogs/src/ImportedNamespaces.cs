// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace CommsObjLibMessaging { }
namespace Gerber { }
namespace Melnotro.Common.Modularity.Messaging { }
namespace Melnotro.Edp.Constants.Drawing { }
namespace Melnotro.Edp.Constants.PCB_Masks.Types { }
namespace Melnotro.Edp.Constants.PCB_Objects { }
namespace Melnotro.Edp.Constants.PCB_Objects.CoreTypes { }
namespace Melnotro.Edp.Constants.PCB_Objects.ManufacturingRules.GRC { }
namespace Melnotro.Edp.Constants.PCB_Objects.Primitives { }
namespace Melnotro.PCB.Dialogs.Common.Enums { }
namespace Melnotro.PCB.Dialogs.CommonInterfaces { }
namespace Melnotro.PCB.Dialogs.FabricationDialog.Factories { }
namespace Messaging { }
