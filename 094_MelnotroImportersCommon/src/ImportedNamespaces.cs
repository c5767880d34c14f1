// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Rt_DXP.RT_ClientServerInterface { }
namespace Melnotro.Rt_DXP.RT_KernelInterface { }
namespace Melnotro.Rt_DXP.RT_ServerInterface { }
namespace Melnotro.Rt_DXP.RT_SharedUtils { }
namespace Melnotro.Rt_DXP.RT_WorkspaceInterface { }
namespace Melnotro.Rt_PCB.RT_PCB { }
