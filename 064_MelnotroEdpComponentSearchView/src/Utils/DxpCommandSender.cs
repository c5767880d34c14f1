/*
 * Forwards a command name and parameter to DXP.Utils.MessageRouterSendCommandToModule through a
 * single shared instance.
 */
using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    internal class DxpCommandSender : IDxpCommandSender
    {
        private static IDxpCommandSender instance;
        /// <summary>
        /// The instance is created on first access. The private constructor keeps this the only way
        /// to get one.
        /// </summary>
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
