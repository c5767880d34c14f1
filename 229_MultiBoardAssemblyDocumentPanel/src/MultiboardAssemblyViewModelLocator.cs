/*
 * Factory methods that create the assembly tree view model, either the design-mode subtype or the
 * runtime one.
 */
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;

namespace MultiBoardAssembly.DocumentPanel;
	
public static class MultiboardAssemblyViewModelLocator
{
	public static AssemblyTreeViewModel CreateMultiboardTreeViewModelDesignMode()
	{
		return new AssemblyTreeViewModelDesignMode();
	}

	public static AssemblyTreeViewModel CreateMultiboardTreeViewModel()
	{
		return new AssemblyTreeViewModel();
	}
}
