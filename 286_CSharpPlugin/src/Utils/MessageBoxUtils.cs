/*
 * Shows message boxes through the WPF message box wrapper, with a guard for sessions without a
 * GUI. Every public method first calls CheckGui. When the product reports the NoGUI feature,
 * CheckGui throws an Exception instead of showing a dialog. The Yes/No dialogs return true only
 * when Yes is chosen. The legacy helpers pass the caption to CheckGui, so in a session without a
 * GUI their exception message is the caption. The general Show overloads pass the message text.
 */
using System.Windows;
using DXP;
using Melnotro.Controls.Wpf;
using Exception = System.Exception;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace CSharpPlugin.Utils
{
    internal static class MessageBoxUtils
    {
        public const string LegacyCaption = "Legacy document import";

        public const string LegacySyncMessage =
            "The document that you're trying to synchronize with contains another MBA project created by the old version of MultiBoard Assembly.\nYou have to load it manually later";

        public const string LegacyLoadMessage =
            "The document that you're trying to load was created by the old version of MultiBoard Assembly.\nPlease run \"Design -> Import\" to convert it to the current version";

        public const string LegacyConstraintsMessage = "The document that you're trying to load was created by the old version of MultiBoard Assembly.\nMating constraints will be removed. Do you want dissasamble your assembly?";
        public const string OldMbaDocMessage = "This document was created in another version of MultiBoard Assembly.\nIt is recommended to create an MbaDoc backup before opening.\nIt will be saved next to your current MbaDoc.\nDo you want to create a backup?";

        public const string EditPartForbidden = "The locked part cannot be modified!";

        public static void ShowLegacyWarning(string message = LegacyLoadMessage)
        {
            // The check uses the caption, so in a session without a GUI the exception reads
            // "Legacy document import" and not the warning text.
            CheckGui(LegacyCaption);
            MessageBox.Show(message, LegacyCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            CheckGui(messageBoxText);
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, nint parentWindow)
        {
            CheckGui(messageBoxText);
            return MessageBox.Show(messageBoxText, caption, button, icon, defaultResult, parentWindow);
        }

        /// <summary>
        /// ShowError goes through Show, so the same GUI check and exception apply to it.
        /// </summary>
        public static void ShowError(string messageBoxText, string caption = "Error")
        {
            Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private static void CheckGui(string message)
        {
            // The check runs on every call, and the thrown exception is the plain System.Exception
            // because of the alias at the top. Callers that may run without a GUI have to catch
            // it.
            if (GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                throw new Exception(message);
            }
        }

        public static bool ShowLegacyConstraintsDialog(string message = LegacyConstraintsMessage)
        {
            CheckGui(LegacyCaption);
            // Closing or declining the dialog counts as false.
            return MessageBox.Show(message, LegacyCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning) ==
                   MessageBoxResult.Yes;
        }

        public static bool ShowNeedBackUpDialog(string message = OldMbaDocMessage)
        {
            CheckGui(LegacyCaption);
            // Yes is preselected, and the null is cast to a Window so that this overload is chosen
            // over the one taking a window handle.
            return MessageBox.Show(message, LegacyCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes, (Melnotro.Controls.Wpf.Window)null) ==
                   MessageBoxResult.Yes;
        }

        public static void ShowEditLockedPartForbiddenDialog()
        {
            // In a session without a GUI this check throws with the caption before Show can run
            // its own check with the message text.
            CheckGui(LegacyCaption);
            Show(EditPartForbidden, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
