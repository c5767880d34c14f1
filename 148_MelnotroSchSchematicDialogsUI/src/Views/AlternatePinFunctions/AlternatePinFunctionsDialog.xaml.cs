/*
 * Code-behind for the alternate pin functions window, which closes itself as soon as it loses
 * activation.
 */
using System;
using Melnotro.Controls.Wpf;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.AlternatePinFunctions;

public partial class AlternatePinFunctionsDialog : Window
{
    public AlternatePinFunctionsDialog()
    {
        InitializeComponent();
    }

    private void AlternatePinFunctionsDialog_OnDeactivated(object sender, EventArgs e)
    {
        Close();
    }
}
