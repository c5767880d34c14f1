using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for DataSourcesEditor.
/// </summary>
public partial class DataSourcesEditorView: UserControl
{
	/// <inheritdoc cref="DataSourcesEditorView"/>
	public DataSourcesEditorView()
	{
		// Loads the markup so the named elements exist before any use.
		this.InitializeComponent();
	}
}
