using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melnotro.Controls.Wpf;

namespace Melnotro.Requirements.UI.Views.Controls
{
    /// <summary>
    ///     PopupEditorInternal is a subclass of Melnotro.Controls.Wpf.PopupEditor that provides
    ///     additional functionality for managing the opening and closing state of a popup through dependency properties.
    /// </summary>
    public class PopupEditorInternal : PopupEditor
    {
        /// <summary>
        ///     Identifies the <see cref="IsPopupOpen" /> dependency property.
        /// </summary>
        /// <remarks>
        ///     This dependency property is used to control the open or closed state of the popup within the PopupEditor.
        /// </remarks>
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register("IsPopupOpen",
            typeof(bool), typeof(PopupEditorInternal),
            new PropertyMetadata(false, OnIsPopupOpenChanged));

        /// <summary>
        /// Only a change to false has an effect here: it closes the templated PART_Popup. A change
        /// to true is left to the base editor. Before the template is applied, PART_Popup is not
        /// found and nothing happens.
        /// </summary>
        private static void OnIsPopupOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PopupEditorInternal popupEditor)
            {
                var innerPopup = popupEditor.GetTemplateChild("PART_Popup") as Popup;
                if (innerPopup != null && (bool)e.NewValue == false) innerPopup.IsOpen = false;
            }
        }

        public bool IsPopupOpen
        {
            get => (bool)GetValue(IsPopupOpenProperty);
            set => SetValue(IsPopupOpenProperty, value);
        }

        /// <summary>
        /// The empty override drops the base reaction to focus changes, so the popup stays open
        /// when focus leaves. It closes only through IsPopupOpen being set to false.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            // do not close popup when focus is changed
        }
    }
}
