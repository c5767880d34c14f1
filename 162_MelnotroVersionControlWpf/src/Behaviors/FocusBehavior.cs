/*
 * Copies the associated user control's keyboard-focus-within state into its view model whenever
 * that state changes.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;

using DevExpress.Mvvm.UI.Interactivity;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	public class FocusBehavior : Behavior<UserControl>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.IsKeyboardFocusWithinChanged -= OnIsKeyboardFocusWithinChanged;
			base.OnDetaching();
		}

		private void OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The data context is read when the event fires, so a data context replaced later is
			// still updated. A data context that does not implement IFocusableViewModel is
			// ignored.
			var viewModel = (sender as UserControl)?.DataContext as IFocusableViewModel;
			if (viewModel != null)
			{
				viewModel.IsFocused = (bool)e.NewValue;
			}
		}
	}
}
