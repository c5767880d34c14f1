/*
 * Code-behind that only loads the yes/all/no XAML and marks the control as an IYesAllNoDialogView
 * for the dialog that hosts it.
 */
using System.Windows.Controls;

namespace Melnotro.VersionControl.Wpf.Dialogs.MultipleChoiceDialog;

/// <summary>
/// Interaction logic for YesAllNoDialogView.xaml
/// </summary>
public partial class YesAllNoDialogView : UserControl, IYesAllNoDialogView
{
    public YesAllNoDialogView()
    {
        InitializeComponent();
    }
}
