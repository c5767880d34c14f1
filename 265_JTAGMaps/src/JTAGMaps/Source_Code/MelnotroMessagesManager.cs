using RT_ClientServerInterface;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// Prints the plug-in's messages in the workspace's messages panel.
    /// </summary>
    public static class MelnotroMessagesManager
    {
        /// <summary>
        /// Adds a message of a message type (Constants.AMT_*) under its source; nothing happens
        /// without a workspace.
        /// </summary>
        public static void PrintMessage(string source, string document, string text, int messageType)
        {
            var messagesManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            if (messagesManager == null)
            {
                return;
            }
            TErrorLevel level = messageType == Constants.AMT_ERROR ? TErrorLevel.eErrorLevelError
                : messageType == Constants.AMT_WARNING ? TErrorLevel.eErrorLevelWarning
                : TErrorLevel.eErrorLevelNoReport;
            messagesManager.AddMessage(source, text, DXP.GlobalVars.Client.GetProductName(), document, string.Empty, string.Empty,
                DXP.Utils.GetImageIndexByErrorLevel(level), false, string.Empty, string.Empty);
        }
    }
}
