using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace PDNAnalyzer.WPF.UserControls
{
    /// <summary>
    /// A custom user control that displays text which can be switched into edit mode.
    /// Supports click activation, keyboard shortcuts (F2 to edit, Enter to commit, Escape to leave edit mode), and automatic focus handling.
    /// </summary>
    public partial class EditableTextBlockControl : UserControl
    {
        /// <summary>
        /// Dependency property indicating whether the control is currently in edit mode (showing a TextBox instead of TextBlock).
        /// </summary>
        public static readonly DependencyProperty InEditModeProperty =
           DependencyProperty.Register("InEditMode", typeof(bool), typeof(EditableTextBlockControl), new PropertyMetadata(false, OnPropertyChanged));

        /// <summary>
        /// Dependency property holding the text content displayed and editable by this control.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
           DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlockControl), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets a value indicating whether the control is currently in edit mode.
        /// </summary>
        public bool InEditMode
        {
            get { return (bool)GetValue(InEditModeProperty); }
            set { SetValue(InEditModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text content shown in the text block and editable in the text box.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Handles changes to the <see cref="InEditMode"/> dependency property.
        /// When set to true, focuses the edit box and selects its content.
        /// </summary>
        /// <param name="d">The dependency object holding the property.</param>
        /// <param name="e">Event data for the property change.</param>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only the switch into edit mode needs work here. Visibility of both parts follows
            // InEditMode through the XAML triggers.
            EditableTextBlockControl inst = (EditableTextBlockControl)d;
            if (inst.InEditMode)
            {
                inst.editBox.Focus();
                inst.editBox.SelectAll();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditableTextBlockControl"/> class.
        /// Sets up focus behavior and text selection on focus.
        /// </summary>
        public EditableTextBlockControl()
        {
            InitializeComponent();
            // The control itself can hold focus, so a first click can focus it before a second
            // click starts editing.
            this.Focusable = true;
            // GotFocus bubbles, so this runs both when the control gains focus and when the edit
            // box does.
            this.GotFocus += EditableTextBlockControl_GotFocus;
            this.editBox.SelectionByGotFocus = true;
        }

        /// <summary>
        /// Transfers focus to the edit box and selects all text when the control itself receives focus.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Event data.</param>
        private void EditableTextBlockControl_GotFocus(object sender, RoutedEventArgs e)
        {
            //switch the focus to editBox and select all
            editBox.Focus();
            // Outside edit mode the edit box is collapsed and cannot take focus, so focus stays on
            // the control itself.
            editBox.SelectAll();
        }

        /// <summary>
        /// Handles key presses for committing edits, entering edit mode, and leaving edit mode.
        /// - Escape: exits edit mode.
        /// - F2: enters edit mode and focuses the edit box.
        /// - Enter: attempts to commit the current text binding; stays in edit mode if the update fails.
        /// </summary>
        /// <param name="e">Key event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Escape)
            {
                InEditMode = false;
            }
            else if (e.Key == Key.F2 && !InEditMode)
            {
                // This is only reached when not already editing, so F2 during editing does
                // nothing.
                InEditMode = true;
                editBox.Focus();
                editBox.SelectAll();
            }
            else if (e.Key == Key.Enter && InEditMode)
            {
                // Only close the editbox when the binding value is updated without violating the constraints (e.g. minimum value)
                // The editbox stays focused so the user can update the value and move on
                BindingExpression bindingExpression = editBox.GetBindingExpression(TextBox.TextProperty);
                // Without a binding on the edit box text, Enter leaves edit mode as it is.
                if (bindingExpression != null)
                {
                    try
                    {
                        // An exception or a validation error counts as a failed update here.
                        bindingExpression.UpdateSource();

                        //exit edit mode only when the update passed validation
                        InEditMode = Validation.GetHasError(editBox) || Validation.GetHasError(this);
                    }
                    catch (System.Exception)
                    {
                        //update failed, keep the editbox visible
                        InEditMode = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles mouse left button down events.
        /// Calls base behavior (placeholder for custom press behavior).
        /// </summary>
        /// <param name="e">Mouse button event data.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Handles mouse left button up events.
        /// If the control doesn't have focus, focuses it; otherwise enters edit mode and focuses the edit box.
        /// </summary>
        /// <param name="e">Mouse button event data.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // IsFocused means direct focus on the control. The first click focuses it, and a click
            // while it already holds focus starts editing.
            if (!IsFocused)
            {
                Focus();
            }
            else
            {
                InEditMode = true;
                editBox.Focus();
            }
        }

        /// <summary>
        /// Handles mouse double-click events.
        /// Calls base behavior (placeholder for custom double-click behavior).
        /// </summary>
        /// <param name="e">Mouse button event data.</param>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Handles the loss of focus event.
        /// Calls base behavior (placeholder for custom lost-focus behavior).
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Handles the edit box losing focus by exiting edit mode.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Event data.</param>
        private void EditBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Any move of focus away from the edit box ends editing, without the failure check
            // that the Enter path makes.
            InEditMode = false;
        }
    }
}
