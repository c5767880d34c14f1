using System;

namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>The buttons a <see cref="MessageBox"/> offers; combinations offer several.</summary>
    [Flags]
    public enum DialogButtons
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        Retry = 16,
        Ignore = 32,
        OKCancel = OK | Cancel,
        /// <summary>The same button as <see cref="OK"/>; callers spell it both ways.</summary>
        Ok = OK,
    }

    /// <summary>The button that closed a <see cref="MessageBox"/>.</summary>
    public enum DialogResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
        Retry,
        Ignore,
    }
}
