using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides RevisionHridAndStatus.xaml UI.
/// </summary>
public partial class RevisionHridAndStatus
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RevisionHridAndStatus"/> class.
    /// </summary>
    public RevisionHridAndStatus()
    {
        // Presentation is defined entirely in XAML.
        this.InitializeComponent();
    }
}
