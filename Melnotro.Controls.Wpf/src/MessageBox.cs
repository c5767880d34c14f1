using System;
using System.Windows;
using System.Windows.Interop;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The project's message boxes: the WPF message box, with shorthands for an error, a warning,
    /// an information and a No/Yes question, and a form owned by a native window handle.
    /// </summary>
    public static partial class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) =>
            System.Windows.MessageBox.Show(messageBoxText);

        public static MessageBoxResult Show(string messageBoxText, string caption) =>
            System.Windows.MessageBox.Show(messageBoxText, caption);

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) =>
            System.Windows.MessageBox.Show(messageBoxText, caption, button, icon);

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult) =>
            System.Windows.MessageBox.Show(messageBoxText, caption, button, icon, defaultResult);

        /// <summary>Shows the box owned by the native window <paramref name="parentWindow"/> (none when zero).</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, IntPtr parentWindow)
        {
            if (parentWindow == IntPtr.Zero)
                return Show(messageBoxText, caption, button, icon, defaultResult);
            var owner = new Window
            {
                Width = 0,
                Height = 0,
                WindowStyle = WindowStyle.None,
                ShowInTaskbar = false,
                ShowActivated = false,
                Left = -10000,
                Top = -10000,
            };
            new WindowInteropHelper(owner).Owner = parentWindow;
            owner.Show();
            try
            {
                return System.Windows.MessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);
            }
            finally
            {
                owner.Close();
            }
        }

        /// <summary>Shows the box owned by <paramref name="owner"/>; without an owner it has none.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, System.Windows.Window owner) =>
            owner == null
                ? System.Windows.MessageBox.Show(messageBoxText, caption, button, icon)
                : System.Windows.MessageBox.Show(owner, messageBoxText, caption, button, icon);

        /// <summary>Shows the box owned by <paramref name="owner"/>; without an owner it has none.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, System.Windows.Window owner) =>
            owner == null
                ? System.Windows.MessageBox.Show(messageBoxText, caption, button, icon, defaultResult)
                : System.Windows.MessageBox.Show(owner, messageBoxText, caption, button, icon, defaultResult);

        public static void ShowError(string messageBoxText, string caption) =>
            Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Error);

        public static void ShowWarning(string messageBoxText, string caption) =>
            Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Warning);

        public static void ShowInfo(string messageBoxText, string caption) =>
            Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Information);

        /// <summary>Asks a question with No as the default answer; true when the user picks Yes.</summary>
        public static bool ConfirmNoYes(string messageBoxText, string caption = null, Window owner = null)
        {
            var result = owner == null
                ? System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)
                : System.Windows.MessageBox.Show(owner, messageBoxText, caption ?? string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            return result == MessageBoxResult.Yes;
        }
    }
}
