using System;

namespace Melnotro.Dxp.Classes.Wpf;

/// <summary>
/// The view model of a dialog: setting its result closes the dialog, which listens to
/// <see cref="OnDialogResultSet"/>.
/// </summary>
public interface IDialogViewModel
{
    bool? DialogResult { get; set; }

    event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;
}
