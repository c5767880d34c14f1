using System.Windows;
using System.Windows.Controls;
using ComponentSync.Server.ViewModels.DataSources;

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

	private DataSourcesEditorViewModel ViewModel => this.DataContext as DataSourcesEditorViewModel;

	/// <summary>
	/// Files dragged over the tree are offered to the editor, which accepts the supported ones.
	/// </summary>
	private void OnDragOver(object sender, DragEventArgs e) => this.ViewModel?.DragCommand.Execute(e);

	/// <summary>
	/// Files dropped on the tree are added as data sources.
	/// </summary>
	private void OnDrop(object sender, DragEventArgs e) => this.ViewModel?.DropCommand.Execute(e);
}
