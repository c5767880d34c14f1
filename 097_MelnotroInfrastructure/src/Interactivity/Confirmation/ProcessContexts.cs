namespace Melnotro.Infrastructure.Interactivity.Confirmation
{
    public enum MessageType
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// The answer to a confirmation; Yes is another name for Confirmed.
    /// </summary>
    public enum ConfirmationResult
    {
        None,
        Confirmed,
        Declined,
        Yes = Confirmed
    }

    public enum DialogProcessResult
    {
        None,
        OK,
        Yes,
        No,
        Cancel,
        Ignore,
        Retry
    }

    /// <summary>
    /// A message to show: caption, text and kind.
    /// </summary>
    public class MessageProcessContext
    {
        public MessageProcessContext(string displayName, string description, MessageType messageType)
        {
            DisplayName = displayName;
            Description = description;
            MessageType = messageType;
        }

        public string DisplayName { get; }
        public string Description { get; }
        public MessageType MessageType { get; }
    }

    /// <summary>
    /// A yes/no question; the process sets Result.
    /// </summary>
    public class ConfirmationProcessContext
    {
        public ConfirmationProcessContext(string displayName, string description)
        {
            DisplayName = displayName;
            Description = description;
        }

        public string DisplayName { get; }
        public string Description { get; }
        public ConfirmationResult Result { get; set; }
    }

    /// <summary>
    /// A question with a choice of buttons; Result stays null when the dialog is closed without one.
    /// </summary>
    public class DialogProcessContext
    {
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public DialogProcessResult? DefaultDialogResult { get; set; }
        public DialogProcessResult[] AvailableDialogResults { get; set; }
        public DialogProcessResult? Result { get; set; }
    }
}
