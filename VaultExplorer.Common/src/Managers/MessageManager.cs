using System;
using System.Collections.Generic;

namespace VaultExplorer.Common.Managers
{
    /// <summary>The explorer's messages with details (one line a detail), shown through the host.</summary>
    public sealed class MessageManager
    {
        public static MessageManager Instance { get; } = new MessageManager();

        private MessageManager()
        {
        }

        public void ShowExtendedMessage(string title, string message, IEnumerable<string> details)
        {
            var messageLine = string.IsNullOrEmpty(message) ? string.Empty : message + Environment.NewLine;
            DXP.Utils.ShowError(messageLine + string.Join(string.Empty, details ?? new string[0]), title);
        }
    }
}
