using System.Collections.Generic;

namespace PopupNotifications
{
    /// <summary>A popup's button that opens a list of choices, each a command of its own.</summary>
    public class DropDownNotificationCommand : INotificationCommand
    {
        public DropDownNotificationCommand(IList<SimpleNotificationCommand> commands)
        {
            Commands = commands;
        }

        public IList<SimpleNotificationCommand> Commands { get; }

        public string Header { get; set; }

        public bool IsDefault { get; set; }
    }
}
