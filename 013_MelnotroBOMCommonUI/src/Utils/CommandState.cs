/*
 * Immutable pair of an enabled flag and a header text for a command.
 */
namespace Melnotro.BOM.Common.UI.Utils
{
    public class CommandState
    {
        public CommandState(bool canExecute, string header)
        {
            CanExecute = canExecute;
            Header = header;
        }

        public bool CanExecute { get; }
        public string Header { get; }

        /// <summary>
        /// Builds a disabled state; the header stays null when omitted.
        /// </summary>
        public static CommandState NotAvailable(string header = null) => new CommandState(false, header);
    }
}
