using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for Destination.
/// </summary>
public partial class DestinationView : UserControl
{
	/// <inheritdoc cref="DestinationView"/>
	public DestinationView()
	{
		// Loads the markup so the named elements exist before any use.
		this.InitializeComponent();
	}
}
