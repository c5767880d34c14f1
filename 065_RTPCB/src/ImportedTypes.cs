// Types that files of this part import by `using static` or name in a using alias, and of which
// they use nothing; declared here, empty, so that those directives resolve.

namespace RT_Workspace
{
    // using static RT_Workspace.ED_Commands (WS_Interfaces/IWSM_Net.cs, IWSM_NetItem.cs)
    internal static class ED_Commands
    {
    }
}

namespace Melnotro.Dxp.Phobos.Interfaces.PlatformServices
{
    // using static ...PlatformServices.PlatformServiceConsts (RT_SupplierManager/Consts.cs)
    internal static class PlatformServiceConsts
    {
    }
}

namespace Melnotro.Dxp.Interfaces.PlugIn
{
    // using IPluginManager = Melnotro.Dxp.Interfaces.PlugIn.IPluginManager (PCBInterfaces/IPCB_SystemOptions2.cs)
    internal interface IPluginManager
    {
    }
}
