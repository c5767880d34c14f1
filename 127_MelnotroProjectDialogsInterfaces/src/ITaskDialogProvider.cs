/*
 * Runs a question or warning task dialog with a list of option strings and returns a
 * TaskDialogResult; help alias defaults to null and hideCancelButton to false.
 */
using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface ITaskDialogProvider
{
    TaskDialogResult RunQuestionTaskDialog(string title, string instruction, string details, List<string> optionList, string helpAliasName = null);
    TaskDialogResult RunWarningTaskDialog(string title, string instruction, string details, List<string> optionList, bool hideCancelButton = false);
}
