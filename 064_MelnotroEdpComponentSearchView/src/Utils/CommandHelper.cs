/*
 * Runs a command delegate, optionally under a wait cursor, and turns its CommandResult into a
 * bool. A NotAllowed result also shows an information box.
 */
using System;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    internal static class CommandHelper
    {
        public static bool RunCommand(Func<CommandResult> command, bool useWaitCursor = true)
        {
            CommandResult result;
            if (useWaitCursor)
            {
                // The using block disposes the wait cursor even if the command throws.
                using (new WaitCursor())
                {
                    result = command();
                }
            }
            else
            {
                result = command();
            }

            if (result == CommandResult.NotAllowed)
            {
                MessageBox.ShowInfo("Operation is not allowed", "Information");
            }

            // Only Succeeded returns true. NotAllowed returns false after its message, and any
            // other result returns false with no message.
            return result == CommandResult.Succeeded;
        }
    }
}
