using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    /// <summary>
    /// Sends the part views' commands (open a part's page, its datasheet ...) to the host's modules.
    /// </summary>
    internal class DxpCommandSender : IDxpCommandSender
    {
        private static IDxpCommandSender instance;

        public static IDxpCommandSender Instance => instance ?? (instance = new DxpCommandSender());

        private DxpCommandSender()
        {
        }

        public void SendDxpCommand(string dxpCommand, string parameter)
        {
            DXP.Utils.MessageRouterSendCommandToModule(dxpCommand, parameter, null);
        }
    }
}
