using System;
using System.Text;
using RT_LoggerInterfaces;
using RT_ClientServerInterface;

namespace DXP
{
    public static partial class Utils
    {
        /// <summary>
        /// Runs a command whose reply comes back in its parameters: the command may rewrite them.
        /// </summary>
        public static void RunCommand(string argIdString, ref string argSpecialParameter)
        {
            if (GlobalVars.Client == null)
            {
                return;
            }

            var parameters = new StringBuilder(argSpecialParameter, Math.Max(argSpecialParameter.Length, 4096));
            ((IProcessLauncher)GlobalVars.Client).SendMessage(new StringBuilder(argIdString), parameters, parameters.Capacity, GlobalVars.Client.GetCurrentView());
            argSpecialParameter = parameters.ToString();
        }

        /// <summary>
        /// The host's log manager; null without a client.
        /// </summary>
        public static ILogManager GetLogManager()
        {
            return GlobalVars.ClientAPI?.GetLogManager();
        }

        /// <summary>
        /// Adds a warning to the workspace's messages panel, under the message class (source) given;
        /// nothing happens without a workspace.
        /// </summary>
        public static void AddWorkspaceMessage(string message, string messageClass)
        {
            var messagesManager = GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (messagesManager == null)
            {
                return;
            }

            int imageIndex = GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelWarning);
            messagesManager.AddMessage(messageClass, message, GlobalVars.Client.GetProductName(), string.Empty, string.Empty, string.Empty, imageIndex, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Adds a message of the error level given to the workspace's messages panel, with its
        /// document and call-back processes; nothing happens without a workspace.
        /// </summary>
        public static void AddWorkspaceMessage(string message, string messageClass, string document, TErrorLevel errorLevel,
            bool replaceLastMessageIfSameClass, string callBackProcess, string callBackParameters, string callBackProcess2, string callBackParameters2)
        {
            GlobalVars.DXPWorkSpace?.DM_MessagesManager()?.AddMessage(messageClass, message, GlobalVars.Client.GetProductName(), document ?? string.Empty,
                callBackProcess ?? string.Empty, callBackParameters ?? string.Empty, GetImageIndexByErrorLevel(errorLevel), replaceLastMessageIfSameClass,
                callBackProcess2, callBackParameters2);
        }
    }
}
