/*
 * Runs matching KeyBindings during PreviewKeyDown, before child controls receive the key. The
 * handler can be attached by adding the behavior or by setting the IsEnabled attached property to
 * true. Both routes use the same static handler, and it reads the bindings from the element that
 * raised the event.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DevExpress.Mvvm.UI.Interactivity;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	/// <summary>
	/// This behavior forwards unhandled input bindings to the children of the associated object. This is necessary
	/// because internally DevExpress DataControl's InputBindings collection seems to be a detached collection that we can't hook into.
	/// </summary>
	public class InputBindingsBehavior : Behavior<UIElement>
	{
		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.Register("IsEnabled", typeof(bool), typeof(InputBindingsBehavior),
				new PropertyMetadata(OnIsEnabledChanged));

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += InputBindingsBehavior_PreviewKeyDown;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.PreviewKeyDown -= InputBindingsBehavior_PreviewKeyDown;
			base.OnDetaching();
		}

		public static bool GetIsEnabled(DependencyObject obj) => (bool)obj.GetValue(IsEnabledProperty);
		public static void SetIsEnabled(DependencyObject obj, bool value) => obj.SetValue(IsEnabledProperty, value);

		private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uiElement = d as UIElement;
			if (uiElement != null)
			{
				// Removing the handler before adding it ensures that repeated true values never
				// subscribe it twice. A false value leaves it removed.
				uiElement.PreviewKeyDown -= InputBindingsBehavior_PreviewKeyDown;
				if ((bool)e.NewValue)
				{
					uiElement.PreviewKeyDown += InputBindingsBehavior_PreviewKeyDown;
				}
			}
		}

		private static void InputBindingsBehavior_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// A binding must match the key exactly, including modifiers: a Ctrl+S binding does not
			// fire for Ctrl+Shift+S. It must also be executable with a null parameter. This query
			// is lazy, so it is evaluated again by Any and by the loop.
			var matchingInputBindings = ((UIElement)sender).InputBindings.OfType<KeyBinding>().Where(kb => kb.Key == e.Key && kb.Modifiers == e.KeyboardDevice.Modifiers && kb.Command.CanExecute(null));
			if (matchingInputBindings.Any())
			{
				// Marking the event handled stops it from reaching children, even when no command
				// ends up executing with its own parameter.
				e.Handled = true;
				foreach (var binding in matchingInputBindings)
				{
					if (binding.Command.CanExecute(binding.CommandParameter))
					{
						binding.Command.Execute(binding.CommandParameter);
					}
				}
			}
		}
	}
}
