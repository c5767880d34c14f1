using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;
using SimModel.Infrastructure;

namespace SimModel.Behaviors
{
    /// <summary>
    /// Behavior for <see cref="Melnotro.Controls.Wpf.TextBox" /> that scroll to the top level model when opening.
    /// </summary>
    /// <seealso cref="System.Windows.Interactivity.Behavior{T}" />
    public class TextBoxScrollToModelBehavior : Behavior<Melnotro.Controls.Wpf.TextBox>
    {
        /// <summary>
        /// The model name property
        /// </summary>
        public static readonly DependencyProperty ModelNameProperty =
            DependencyProperty.Register("ModelName", typeof(string), typeof(TextBoxScrollToModelBehavior));

        /// <summary>
        /// Not read or written by the shown code.
        /// </summary>
        private ICommand detachCommand;

        /// <summary>
        /// Starts true so the first layout with text scrolls once.
        /// </summary>
        private bool needToScroll = true;

        /// <summary>
        /// Gets or sets the name of the model which is need to get the line number to scroll to.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName
        {
            get => (string)GetValue(ModelNameProperty);
            set => SetValue(ModelNameProperty, value);
        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += OnTextChanged;
            // Scrolling waits for LayoutUpdated because line positions are not known until the
            // text has been laid out.
            AssociatedObject.LayoutUpdated += OnLayoutUpdated;
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        protected override void OnDetaching()
        {
            AssociatedObject.TextChanged -= OnTextChanged;
            AssociatedObject.LayoutUpdated -= OnLayoutUpdated;
            base.OnDetaching();
        }

        /// <summary>
        /// Called when a property on the current instance changes.
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // A new model name must scroll again even if the text is unchanged.
            if (e.Property == ModelNameProperty)
            {
                needToScroll = true;
            }
        }

        /// <summary>
        /// Called when text changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            needToScroll = true;
        }

        /// <summary>
        /// Called when layout is updated.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            // LineCount is 0 before layout, so a scroll attempt would have nothing to measure. The
            // flag is cleared so later layout passes do not keep pulling the view back.
            if (needToScroll && AssociatedObject.LineCount > 0)
            {
                ScrollToModel();
                needToScroll = false;
            }
        }

        /// <summary>
        /// Scrolls to model defined by <see cref="ModelNameProperty" /> property name.
        /// </summary>
        private void ScrollToModel()
        {
            if (string.IsNullOrEmpty(ModelName))
            {
                return;
            }

            // The third argument is passed as -1; the result is cast to an int line index.
            var result = SimDataEngineImports.TopLevelModelLine(AssociatedObject.Text, ModelName, -1);
            ScrollToLine((int)result);
        }

        /// <summary>
        /// Scrolls to specified line.
        /// </summary>
        /// <param name="line">The line index to scroll to.</param>
        private void ScrollToLine(int line)
        {
            var firstCharacter = AssociatedObject.GetCharacterIndexFromLineIndex(line);
            // An out-of-range line gives -1, which falls back to the first character.
            var rect = AssociatedObject.GetRectFromCharacterIndex(firstCharacter == -1 ? 0 : firstCharacter);
            // Rect Y is relative to the current view, so adding VerticalOffset gives an absolute
            // offset; the 4 leaves a small margin above the line.
            var verticalOffset = AssociatedObject.VerticalOffset + rect.Y - 4;
            AssociatedObject.ScrollToVerticalOffset(verticalOffset);
        }
    }
}
