using System.Windows.Input;
using Melnotro.Controls.Wpf.Documentation;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Asks for a help topic, named by the server that owns it and the topic name, through the
    /// same Help command the views answer for F1.
    /// </summary>
    public static class HelpLogic
    {
        public static void ShowHelp(string serverName, string name)
        {
            var helpKey = new HelpKey(serverName, name);
            if (ApplicationCommands.Help.CanExecute(helpKey, Keyboard.FocusedElement))
            {
                ApplicationCommands.Help.Execute(helpKey, Keyboard.FocusedElement);
            }
        }
    }
}
