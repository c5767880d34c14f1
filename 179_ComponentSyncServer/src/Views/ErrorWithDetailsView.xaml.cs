using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for ErrorWithDetails.
/// </summary>
public partial class ErrorWithDetailsView: UserControl
{
	/// <inheritdoc cref="ErrorWithDetailsView"/>
	public ErrorWithDetailsView()
	{
		// Loads the markup so the named elements exist before any use.
		this.InitializeComponent();
	}
}
