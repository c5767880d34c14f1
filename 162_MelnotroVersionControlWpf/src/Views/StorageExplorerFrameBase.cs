using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

public class StorageExplorerFrameBase : UserControl
{
	public StorageExplorerFrameBase()
	{
		DataContextChanged += FrameBase_DataContextChanged;
	}

	private void FrameBase_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// A binding is added on every DataContext change and none is removed, so repeated changes
		// stack command bindings.
		if (DataContext is IContextMenuHandler handler)
		{
			CommandBindings.Add(new CommandBinding(ApplicationCommands.ContextMenu, handler.ShowContexMenu));
		}
	}
}
