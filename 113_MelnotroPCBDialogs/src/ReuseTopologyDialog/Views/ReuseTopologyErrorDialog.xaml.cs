/*
 * Error window that sizes itself to its content, cannot be resized, opens centred on its owner and
 * closes on Escape.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Views
{
    /// <summary>
    /// Interaction logic for ReuseTopologyErrorDialog.xaml
    /// </summary>
    public partial class ReuseTopologyErrorDialog : ExternallyOwnedWindow
    {
        public ReuseTopologyErrorDialog()
        {
            InitializeComponent();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            PreviewKeyDown += ReuseTopologyErrorDialog_PreviewKeyDown;
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so Escape is caught before focused child controls see it;
        /// marking it handled stops further routing.
        /// </summary>
        private void ReuseTopologyErrorDialog_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }
        }
    }
}
