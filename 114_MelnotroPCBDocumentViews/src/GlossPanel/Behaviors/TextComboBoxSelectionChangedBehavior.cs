/*
 * Pushes a combo box's Text binding to its source when its dropdown closes on a different item
 * than it opened with. The popup is looked up in the template only after the control loads. It is
 * then wired to two handlers: one records the selection and the other compares it and submits.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Behaviors
{
    public class TextComboBoxSelectionChangedBehavior : Behavior<Melnotro.Controls.Wpf.ComboBox>
    {
        public static readonly DependencyProperty SubmitOnPopupCloseProperty =
            DependencyProperty.RegisterAttached("SubmitOnPopupClose", typeof(bool), typeof(TextComboBoxSelectionChangedBehavior), null);

        /// <summary>
        /// Set on each popup open and compared by reference on close, so picking the same item
        /// again does not submit.
        /// </summary>
        private object prevSelectedItem;
        private Popup popup;

        public bool SubmitOnPopupClose
        {
            get => (bool)GetValue(SubmitOnPopupCloseProperty);
            set => SetValue(SubmitOnPopupCloseProperty, value);
        }

        protected override void OnAttached()
        {
            // Template parts exist only once the template is applied, so popup lookup waits for
            // Loaded.
            AssociatedObject.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var comboBox = (Melnotro.Controls.Wpf.ComboBox)sender;
            // Null when the template has no part named "Popup"; then no handlers are attached and
            // closing never submits.
            popup = comboBox.Template?.FindName("Popup", AssociatedObject) as Popup;
            if (popup is not null)
            {
                popup.Opened += OnPopupOpened;
                popup.Closed += OnPopupClosed;
            }
        }
        private void OnPopupClosed(object sender, System.EventArgs e)
        {
            if (prevSelectedItem != ((Selector)AssociatedObject).SelectedItem)
            {
                // Text may be bound by a Binding or a MultiBinding; the call for the kind not in
                // use returns null and is skipped.
                BindingOperations.GetBindingExpression(AssociatedObject, Melnotro.Controls.Wpf.ComboBox.TextProperty)?.UpdateSource();
                BindingOperations.GetMultiBindingExpression(AssociatedObject, Melnotro.Controls.Wpf.ComboBox.TextProperty)?.UpdateSource();
            }
        }

        private void OnPopupOpened(object sender, System.EventArgs e)
        {
            prevSelectedItem = ((Selector)AssociatedObject).SelectedItem;
        }

        protected override void OnDetaching()
        {
            if (popup is not null)
            {
                popup.Opened -= OnPopupOpened;
                popup.Closed -= OnPopupClosed;
            }
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in OnAttached.
            AssociatedObject.RemoveHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
        }
    }
}
