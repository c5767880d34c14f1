/*
 * Static wrappers around the client's dialog manager, which is fetched on first use and cached.
 * When no manager is available, the confirm methods return false and the show methods do nothing.
 */
namespace CMPTEditor.Utilities
{
    static class DialogHelper
    {
        private static IUIDialogManager dialogManager;
        /// <summary>
        /// Only a non-null manager is cached; a null result is looked up again on the next call.
        /// </summary>
        private static IUIDialogManager DialogManager => dialogManager ?? (dialogManager = DXP.IClientAPI_InterfaceHelper.GetUIDialogManager(DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client)));

        public static bool ConfirmOkCancel(string title, string message)
        {
            // The manager takes the message before the title, the reverse of these wrappers'
            // parameter order.
            return DialogManager?.ConfirmOKCancel(message, title) ?? false;
        }

        public static bool ConfirmYesNo(string title, string message)
        {
            return DialogManager?.ConfirmNoYes(message, title) ?? false;
        }

        internal static void ShowError(string message)
        {
            DialogManager?.ShowError(message,"Error");
        }

        internal static void ShowWarning(string message)
        {
            DialogManager?.ShowWarning(message,"Warning");
        }

        internal static void ShowInfo(string message)
        {
            DialogManager?.ShowInfo(message,"Info");
        }
    }
}
