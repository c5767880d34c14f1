/*
 * Moves keyboard focus to the first focusable element inside the associated user control once the
 * control is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DevExpress.Mvvm.UI.Interactivity;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	public class FocusFirstTabStopBehavior : Behavior<UserControl>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.Loaded += OnAssociatedObjectLoaded;
		}

		private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			// A First traversal request moves focus to the first tab stop inside the control.
			AssociatedObject.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
		}

		protected override void OnDetaching()
		{
			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
			base.OnDetaching();
		}
	}
}
