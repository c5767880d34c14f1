using System;
using System.Collections.Generic;

namespace DXP
{
    public static partial class Utils
    {
        /// <summary>
        /// A dialog about to be shown while the host runs in test mode would wait for a user who
        /// is not there: the host process ends instead, naming the dialog (described only then).
        /// </summary>
        public static void TerminateHosttIfTestMode(Func<string> describeDialog)
        {
            if (GlobalVars.Client == null || !GlobalVars.Client.InTestMode())
            {
                return;
            }
            Environment.FailFast("A dialog was to be shown in test mode: " + describeDialog?.Invoke());
        }

        /// <summary>
        /// A task dialog with command buttons and no details text, optionally without its cancel
        /// button.
        /// </summary>
        public static TaskDialogResult RunTaskDialog(string title, string instruction, List<string> commandButtons, TaskDialogIcon icon, bool hideCancelButton = false)
        {
            bool verifyValue = false;
            return RunTaskDialogEx(title, instruction, string.Empty, commandButtons, icon, ref verifyValue, hideCancelButton: hideCancelButton);
        }
    }
}
