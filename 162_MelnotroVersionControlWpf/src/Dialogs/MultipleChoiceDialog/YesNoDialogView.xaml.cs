using System.Windows.Controls;

namespace Melnotro.VersionControl.Wpf.Dialogs.MultipleChoiceDialog;

/// <summary>
/// Interaction logic for YesNoDialogView.xaml
/// </summary>
public partial class YesNoDialogView : UserControl, IYesNoDialogView
{
    /// <summary>
    /// The XAML loaded here holds the layout; the buttons bind to the view model.
    /// </summary>
    public YesNoDialogView()
    {
        InitializeComponent();
    }
}
