using System;

namespace DXP
{
    /// <summary>
    /// The answer of Utils.RunTaskDialog: the index of the command button chosen, Cancel, or
    /// Unknown when no dialog could be shown.
    /// </summary>
    public enum TaskDialogResult
    {
        trUnknown,
        trCancel,
        trButton1,
        trButton2,
        trButton3,
        trButton4,
        trButton5,
        trButton6,
        trButton7,
        trButton8,
        trButton9,
        trButton10,
        First = trButton1,
        Second = trButton2,
        Third = trButton3,
        eResult1 = trButton1,
        eResult2 = trButton2,
        eResult3 = trButton3,
        TDR_CUSTOM_BUTTON1 = trButton1,

        // Another version's names that 038 reads: aliases of the kinds they name.
        Button1 = trButton1,
        Button2 = trButton2,
        Button3 = trButton3,
        // The ActiveBOM server's (004) names for the first and last command buttons.
        CommandButton1 = trButton1,
        CommandButton10 = trButton10,

        // The SVN provider's (323) answers of a Yes/No/Cancel confirmation.
        Yes = trButton10 + 1,
        No,
        Cancel = trCancel
    }

    /// <summary>
    /// The icon of a task dialog, passed to the host by its number.
    /// </summary>
    public enum TaskDialogIcon
    {
        None,
        Warning,
        Error,
        Information,
        Shield,
        Question,
        Confirmation,
        Stop,
        eWarning = Warning,
        eInformation = Information,
        TD_WARNING_ICON = Warning,
        TD_ERROR_ICON = Error
    }

    /// <summary>
    /// The common buttons of a task dialog (Windows task dialog button flags).
    /// </summary>
    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 0x1,
        Yes = 0x2,
        No = 0x4,
        Cancel = 0x8,
        Retry = 0x10,
        Close = 0x20
    }

    /// <summary>
    /// Task dialog options (Windows task dialog flags).
    /// </summary>
    [Flags]
    public enum TaskDialogFlags
    {
        None = 0,
        AllowDialogCancellation = 0x8,
        UseCommandLinks = 0x10,
        TD_NoButton1 = 0x20
    }
}
