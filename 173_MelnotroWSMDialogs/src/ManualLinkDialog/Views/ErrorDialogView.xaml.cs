/*
 * Shows an error dialog bound to an ErrorDialogViewModel, with a close handler that just closes
 * it. The constructor merges a shared style dictionary, applies its DialogWindowStyle when that
 * entry exists, and centres the window once it has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Views
{
    /// <summary>
    /// Interaction logic for ErrorDialogView.xaml
    /// </summary>
    public partial class ErrorDialogView : ExternallyOwnedWindow
    {
        public ErrorDialogView(ErrorDialogViewModel errorDialogViewModel)
        {
            // DataContext is set before InitializeComponent, so the view model is present when the
            // markup's bindings are created.
            DataContext = errorDialogViewModel;
            InitializeComponent();

            // Load our styles.
            var wsmResourceDictionary = new ResourceDictionary { Source = new System.Uri("pack://application:,,,/Melnotro.WSM.Dialogs;component/ManualLinkDialog/Resources/Styles.xaml", System.UriKind.RelativeOrAbsolute) };

            Resources.MergedDictionaries.Add(wsmResourceDictionary);
            var dialogWindowStyle = wsmResourceDictionary["DialogWindowStyle"] as Style;
            // A missing key, or an entry that is not a Style, gives null here, and the window then
            // keeps its default style.
            if (dialogWindowStyle is not null)
            {
                Style = dialogWindowStyle;
            }

            // Centring waits for Loaded, after content and style have been applied.
            this.Loaded += (object _, RoutedEventArgs _) =>
            {
                ScreenHelper.SetWindowCenterLocation(this);
            };

        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
