namespace Melnotro.Simulation.Common.DocumentViews.Views.Behaviors
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Melnotro.Controls.Wpf;
    using DevExpress.Mvvm.UI.Interactivity;

    /// <summary>
    /// SubmitDataTextBoxBehavior describes interaction for text box to submit data.
    /// </summary>
    public class SubmitDataTextBoxBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Dependency property for keep is IsActivate.
        /// </summary>
        public static readonly DependencyProperty IsActivateProperty =
            DependencyProperty.Register("IsActivate", typeof(bool), typeof(SubmitDataTextBoxBehavior), new PropertyMetadata(false, OnIsActivateChanged));

        /// <summary>
        /// Dependency property for keep is submit command.
        /// </summary>
        public static readonly DependencyProperty SubmitCommandProperty =
            DependencyProperty.Register("SubmitCommand", typeof(ICommand), typeof(SubmitDataTextBoxBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property for keep text.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(SubmitDataTextBoxBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Gets the value submitted when editing is cancelled.
        /// </summary>
        public static string InvalidData { get; } = null;

        /// <summary>
        /// Set after Enter or Escape has submitted, so the focus loss that follows does not submit
        /// a second time. It is cleared on each activation.
        /// </summary>
        private bool closedByKey;

        /// <summary>
        /// Only a change to true activates. Setting false does nothing, so the bound value has to
        /// go false and back to true to activate again.
        /// </summary>
        private static void OnIsActivateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SubmitDataTextBoxBehavior dataTextBoxBehavior &&
              e.NewValue is bool isActivate && isActivate)
            {
                // Activation loads the behavior's Text into the box, focuses it and selects all of
                // it.
                dataTextBoxBehavior.ActivateAssociatedObject(dataTextBoxBehavior.Text);
            }
        }

        /// <summary>
        /// Gets or sets activate IsActivate.
        /// </summary>
        /// <value> Boolean value indicating whether use IsActivate. </value>
        public bool IsActivate
        {
            get { return (bool)this.GetValue(IsActivateProperty); }
            set { this.SetValue(IsActivateProperty, value); }
        }

        /// <summary>
        /// Gets or sets activate SubmitCommand.
        /// </summary>
        /// <value> Boolean value indicating whether use SubmitCommand. </value>
        public ICommand SubmitCommand
        {
            get { return (ICommand)this.GetValue(SubmitCommandProperty); }
            set { this.SetValue(SubmitCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets binding text.
        /// </summary>
        /// <value> Binding text. </value>
        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        /// <summary>
        /// OnAttached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewKeyDown += this.OnKeyDown;
            this.AssociatedObject.LostKeyboardFocus += this.OnLostFocus;
        }

        private void ActivateAssociatedObject(string text)
        {
            this.closedByKey = false;
            // Queued at Background priority, so it runs only after higher-priority dispatcher work
            // such as layout and rendering has finished.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                   new System.Action(() =>
                   {
                       this.AssociatedObject.Text = text;
                       this.AssociatedObject.Focus();
                       ((TextBoxBase)this.AssociatedObject).SelectAll();
                   }));
        }

        /// <summary>
        /// Losing focus submits the current text unless a key has already submitted or cancelled.
        /// </summary>
        private void OnLostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!this.closedByKey)
            {
                this.InvokeCommand(this.AssociatedObject.Text);
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the typed text. Escape submits InvalidData, which is null, so the
            // command can tell a cancel from an empty entry. The key is not marked handled, so the
            // TextBox still receives it.
            if (e.Key == Key.Enter)
            {
                this.InvokeCommand(this.AssociatedObject.Text);
                this.closedByKey = true;
            }

            if (e.Key == Key.Escape)
            {
                this.InvokeCommand(InvalidData);
                this.closedByKey = true;
            }
        }

        private void InvokeCommand(string value)
        {
            // The command is optional; with no command, or when CanExecute is false, the value is
            // dropped without notice.
            if (this.SubmitCommand != null && this.SubmitCommand.CanExecute(value))
            {
                this.SubmitCommand.Execute(value);
            }
        }

        /// <summary>
        /// OnDetaching.
        /// </summary>
        protected override void OnDetaching()
        {
            // Handlers are removed before the base detach, while AssociatedObject is still set.
            this.AssociatedObject.PreviewKeyDown -= this.OnKeyDown;
            this.AssociatedObject.LostKeyboardFocus -= this.OnLostFocus;
            base.OnDetaching();
        }
    }
}
