/*
 * Runs a bound command when the attached button is clicked. Command and CommandParameter are
 * dependency properties, so both can be set by bindings. The click handler checks CanExecute with
 * the same parameter before calling Execute.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Melnotro.Controls.Wpf;

using DevExpress.Mvvm.UI.Interactivity;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	public class ContextButtonBehavior : Behavior<Button>
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ContextButtonBehavior), null);

		public static readonly DependencyProperty CommandParameterProperty =
			DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(ContextButtonBehavior), null);

		public static readonly DependencyProperty CommandTargetProperty =
			DependencyProperty.Register(nameof(CommandTarget), typeof(object), typeof(ContextButtonBehavior), null);

		public ICommand Command
		{
			get => (ICommand)GetValue(CommandProperty);
			set => SetValue(CommandProperty, value);
		}

		public object CommandParameter
		{
			get => GetValue(CommandParameterProperty);
			set => SetValue(CommandParameterProperty, value);
		}

		public object CommandTarget
		{
			get => GetValue(CommandTargetProperty);
			set => SetValue(CommandTargetProperty, value);
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			// The handler added here must be removed in OnDetaching; otherwise the button keeps a
			// reference to this behavior.
			AssociatedObject.Click += AssociatedObject_Click;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.Click -= AssociatedObject_Click;
			base.OnDetaching();
		}

		private void AssociatedObject_Click(object sender, RoutedEventArgs e)
		{
			// A null Command, or one whose CanExecute returns false for the current parameter,
			// makes the click do nothing.
			if (Command != null && Command.CanExecute(CommandParameter))
			{
				Command.Execute(CommandParameter);
			}
		}
	}
}
