using System.Windows.Input;

namespace Melnotro.Infrastructure.Wpf.Commands
{
    /// <summary>
    /// The commands of a dialog's buttons; the views decide with CanExecute/Executed handlers.
    /// </summary>
    public static class DialogCommands
    {
        public static readonly RoutedUICommand Ok = new RoutedUICommand("OK", "Ok", typeof(DialogCommands));
    }
}
