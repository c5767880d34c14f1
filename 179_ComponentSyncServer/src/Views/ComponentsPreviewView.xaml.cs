using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for ComponentsPreview.
/// </summary>
public partial class ComponentsPreviewView : UserControl
{
	/// <inheritdoc cref="ComponentsPreviewView"/>
	public ComponentsPreviewView()
	{
		// Loads the markup so the named elements exist before any use.
		this.InitializeComponent();
	}
}
