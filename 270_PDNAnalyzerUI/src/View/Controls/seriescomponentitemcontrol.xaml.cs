/*
 * User control whose parameters toggle button shows an edit-parameters popup while checked and
 * removes it when unchecked, passing the button to PopupHelper as the popup's anchor.
 */
using PDNAnalyzer.UI.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View.Controls
{
    public partial class SeriesComponentItemControl : UserControl
    {
        public SeriesComponentItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any sender that is not a FrameworkElement is ignored.
        /// </summary>
        private void ParametersLinkButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                PopupHelper.AddAndShowPopup(element, "EditExtendNetParametersPopup");
            }
        }

        private void ParametersLinkButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element)
            {
                PopupHelper.RemovePopup(element);
            }
        }
    }
}
