using System;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// The result a dialog's view model was given.
/// </summary>
public class WpfServerDialogResultArgs : EventArgs
{
    public WpfServerDialogResultArgs(bool? dialogResult)
    {
        DialogResult = dialogResult;
    }

    public bool? DialogResult { get; }
}
