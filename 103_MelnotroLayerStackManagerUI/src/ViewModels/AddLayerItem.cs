/*
 * Pairs one layer type with a document editor view model, so each list item shows its type and
 * runs that editor's shared add-layer command.
 */
using Melnotro.ExtensibleLibraries;
using System.Windows.Input;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
	public class AddLayerItem
	{
		public AddLayerItem(DocumentEditorViewModelBase documentEditorViewModel, ITypeMetadata layerType)
		{
			DocumentEditorViewModel = documentEditorViewModel;
			LayerType = layerType;
		}

		private DocumentEditorViewModelBase DocumentEditorViewModel { get; }

		public ITypeMetadata LayerType { get; }

		/// <summary>
		/// Read from the editor on every access rather than stored.
		/// </summary>
		public ICommand AddLayerCommand => DocumentEditorViewModel.AddLayerCommand;

	}
}
