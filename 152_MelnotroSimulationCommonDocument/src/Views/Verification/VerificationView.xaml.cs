/*
 * Code-behind for the verification view; the constructor only loads the XAML content.
 */
#region Using directives
using System.Windows.Controls;
#endregion

namespace Melnotro.Simulation.Common.DocumentViews.Views.Verification;

public partial class VerificationView : UserControl
{
    public VerificationView()
    {
        InitializeComponent();
    }
}
