using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

public class StorageExplorerFrameBase : UserControl
{
	private CommandBinding? _contextMenuBinding;

	public StorageExplorerFrameBase()
	{
		DataContextChanged += FrameBase_DataContextChanged;
	}

	private void FrameBase_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		// The binding for the previous DataContext is removed before a new one is added, so only
		// the current handler is bound.
		if (_contextMenuBinding != null)
		{
			CommandBindings.Remove(_contextMenuBinding);
			_contextMenuBinding = null;
		}
		if (DataContext is IContextMenuHandler handler)
		{
			_contextMenuBinding = new CommandBinding(ApplicationCommands.ContextMenu, handler.ShowContexMenu);
			CommandBindings.Add(_contextMenuBinding);
		}
	}
}
