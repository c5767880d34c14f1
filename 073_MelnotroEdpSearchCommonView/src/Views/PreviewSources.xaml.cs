using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides PreviewSources.xaml UI.
/// </summary>
public partial class PreviewSources : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PreviewSources"/> class.
    /// </summary>
    public PreviewSources()
    {
        // Presentation is defined entirely in XAML.
        this.InitializeComponent();
    }
}
