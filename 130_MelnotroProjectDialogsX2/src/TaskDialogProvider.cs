/*
 * Maps the dialogs' question and warning prompts onto the host's task dialog, choosing the icon
 * and optional flags and converting the host's result into the dialogs' TaskDialogResult.
 */
using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.X2
{
    class TaskDialogProvider : Interfaces.ITaskDialogProvider
    {
        public TaskDialogResult RunQuestionTaskDialog(string title, string instruction, string details,
                                                      List<string> optionList, string helpAliasName = null)
        {
            // The details argument is ignored here; the dialog always receives an empty string.
            return DoRunTaskDialog(title, instruction, string.Empty, optionList, DXP.TaskDialogIcon.Question,
                                   helpAliasName);
        }
        
        public TaskDialogResult RunWarningTaskDialog(string title, string instruction, string details,
                                              List<string> optionList, bool hideCancelButton=false)
        {
            return DoRunTaskDialog(title, instruction, details, optionList, DXP.TaskDialogIcon.Warning, null,
                                   hideCancelButton);
        }

        private TaskDialogResult DoRunTaskDialog(string title, string instruction, string details, List<string> optionList,
                                                 DXP.TaskDialogIcon icon, string helpAliasName = null, bool hideCancelButton=false)
        {
            // Hiding cancel sets the TD_NoButton1 flag and also passes hideCancelButton itself to
            // the host call.
            DXP.TaskDialogFlags? flags = null;
            if (hideCancelButton)
            {
                flags = DXP.TaskDialogFlags.TD_NoButton1;
            }
            var verifyValue = false;
            // The verification checkbox value is discarded, and the host's integer result is cast
            // straight to TaskDialogResult.
            var result = (TaskDialogResult)DXP.Utils.RunTaskDialogEx(title, instruction, details, optionList, icon, ref verifyValue, null,
                                                   flags, helpAliasName, hideCancelButton);

            return result;
        }
    }
}
