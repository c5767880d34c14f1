using System.Collections.Generic;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.Utils;
using RT_ClientServerInterface;

namespace LibraryMigrator.Server.Services
{
    /// <summary>
    /// The host's Messages panel as the migrator fills it: one message a violation, its class the
    /// violation's level, its document what the violation is about (the migrator, a library or a
    /// component), its icon the host's of that level (both ordered by severity, from no report to
    /// fatal); the panel is shown once the messages are in.
    /// </summary>
    internal class MessagePanelAdapter : IMessagePanelAdapter
    {
        private const string MessageSource = "Library Importer";

        public void Clear()
        {
            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().ClearMessages();
        }

        public void ShowMessages(IEnumerable<ViolationMessageDto> messages)
        {
            var messagesManager = EDP.GlobalVars.EDPWorkspace.DM_MessagesManager();
            messagesManager.BeginUpdate();
            try
            {
                foreach (var message in messages)
                {
                    messagesManager.AddMessage3($"[{message.Level.ToDescription()}]", message.Text, MessageSource,
                        message.EntityName, string.Empty, string.Empty, Consts.cImageIndex_ErrorLevels[(TErrorLevel)message.Level], false);
                }
            }
            finally
            {
                messagesManager.EndUpdate();
            }

            DXP.GlobalVars.GUIManager?.SetPanelVisibleInCurrentForm("Messages", true);
        }
    }
}
