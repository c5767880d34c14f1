/*
 * Base for selectable list entries. Subclasses supply a name. Setting IsSelected goes through
 * SetAndRun with a callback that raises SelectionChanged with the new value.
 */
using Melnotro.Controls.Wpf;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public abstract class SelectableViewModel : NotifyPropertyChangedBase
{
	public abstract string Name { get; }

	private bool isSelected;

	public event EventHandler<bool>? SelectionChanged;

	public bool IsSelected
	{
		get => isSelected;
		set => SetAndRun(ref isSelected, value, OnSelectionChanged);
	}

	private void OnSelectionChanged(bool value)
	{
		SelectionChanged?.Invoke(this, value);
	}
}
