// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Comparators.Helpers { }
namespace Comparators.Infrastructure { }
namespace Comparators.Objects { }
namespace Comparators.Objects.WorkspaceObjects { }
namespace DXP.Classes { }
namespace DXP.Classes.CommonExport { }
namespace DXP.DX.DM { }
namespace DXP.Interfaces.Common { }
namespace DXP.Interfaces.PDK.Comparator { }
namespace DXPObjects_Interfaces { }
namespace Melnotro.Edp.Interfaces.Dcs.Shared { }
namespace Melnotro.Helpers { }
namespace Melnotro.WorkspaceManager.Comparators.Helpers { }
namespace Melnotro.WorkspaceManager.Core.EDP { }
namespace Melnotro.WorkspaceManager.Core.EDP.EICKeys { }
namespace Melnotro.WorkspaceManager.Core.EDP.EICMasks { }
namespace RT_Dispose { }
namespace RT_ECO { }
namespace RT_Hide { }
namespace RT_Process { }
namespace Rt_XmlSchema.SchemaDefinitions { }
namespace Subtle.DXP.Classes { }
