/*
 * Thin wrappers over the Melnotro WPF MessageBox that return a yes/no choice as a bool.
 */
using Melnotro.Controls.Wpf;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace PDNAnalyzer.Common
{
    public static class MessageBoxUtils
    {
        public static bool ConfirmNoYes(string messageBoxText, string caption = "Confirm")
        {
            // The trailing null is passed to the library call as its third argument.
            return MessageBox.ConfirmNoYes(messageBoxText, caption, null);
        }

        public static bool ConfirmOKCancel(string argText, string argCaption)
        {
            // Only OK gives true. Cancel and every other result give false.
            System.Windows.MessageBoxResult isokay = MessageBox.Show(argText, argCaption, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question);
            if (isokay == System.Windows.MessageBoxResult.OK)
                return true;
            else
                return false;
        }
    }
}
