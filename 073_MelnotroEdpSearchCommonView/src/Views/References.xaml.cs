using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides References.xaml UI.
/// </summary>
public partial class References : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="References"/> class.
    /// </summary>
    public References()
    {
        // Content and bindings are defined entirely in XAML.
        this.InitializeComponent();
    }
}
