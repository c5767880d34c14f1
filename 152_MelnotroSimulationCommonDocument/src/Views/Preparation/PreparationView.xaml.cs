/*
 * Code-behind for the preparation view; the constructor only loads the XAML content.
 */
#region Using directives
using System.Windows.Controls;
#endregion

namespace Melnotro.Simulation.Common.DocumentViews.Views.Preparation;

public partial class PreparationView : UserControl
{
    public PreparationView()
    {
        InitializeComponent();
    }
}
