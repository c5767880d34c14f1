#region using

#endregion

namespace PDNA.Services
{
    /// <summary>
    ///     Represents a service that provides logging.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// documentString names the document the message refers to. messageClass sets its level in
        /// the host's message log.
        /// </summary>
        void OutputMessage(string documentString, MessageClass messageClass, string message);

    }

    /// <summary>
    ///     An enumerations of message levels.
    /// </summary>
    public enum MessageClass
    {
        /// <summary>
        /// The order of these members fixes their integer values, starting at 0. Reordering them
        /// changes any stored or compared numbers.
        /// </summary>
        eMessage_Error,
        eMessage_FatalError,
        eMessage_Warning,
        eMessage_Hint,
        eMessage_Info
    }
}
