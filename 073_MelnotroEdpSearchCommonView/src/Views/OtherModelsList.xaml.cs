using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides OtherModelsList.xaml UI.
/// </summary>
public partial class OtherModelsList : UserControl
{
    /// <summary>
    /// Initializes a new instance of the OtherModelsList class.
    /// </summary>
    public OtherModelsList()
    {
        // All content and bindings are declared in XAML.
        this.InitializeComponent();
    }
}
