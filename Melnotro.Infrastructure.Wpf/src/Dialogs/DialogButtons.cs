using System;

namespace Melnotro.Infrastructure.Wpf.Dialogs
{
    /// <summary>
    /// The set of buttons a dialog shows.
    /// </summary>
    [Flags]
    public enum DialogButtons
    {
        None = 0,
        OK = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        OKCancel = OK | Cancel,
        YesNo = Yes | No,
        YesNoCancel = Yes | No | Cancel
    }
}
