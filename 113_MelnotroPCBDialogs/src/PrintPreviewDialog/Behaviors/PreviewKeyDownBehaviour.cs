/*
 * Forwards each PreviewKeyDown of the attached element to a bindable command, passing the
 * KeyEventArgs itself as the command parameter.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Behaviors
{
    public class PreviewKeyDownBehaviour : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(nameof(Command), typeof(ICommand), typeof(PreviewKeyDownBehaviour),
                new PropertyMetadata(default(ICommand)));

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var frameworkElement = (FrameworkElement) sender;
            // The command inspects the key arguments to decide whether to act. It must set Handled
            // itself if needed, because this handler never does, and a null command means keys are
            // ignored.
            if (Command != null && Command.CanExecute(e))
            {
                Command.Execute(e);
            }
        }
    }
}
