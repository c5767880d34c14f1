/*
 * Default sizes for the save-confirmation dialog, with smaller single-document layouts, plus the
 * dialog's name.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog;

internal static class UiSettingsConstants
{
    public static class Defaults
    {
        public const int DialogWidth = 750;
        public const int DialogHeight = 400;
        public const int SingleDocumentDialogWidth = 365;
        public const int SingleDocumentDialogHeight = 232;
        /// <summary>
        /// This height is 25 less than SingleDocumentDialogHeight (232 − 207).
        /// </summary>
        public const int SingleDocumentWithoutSaveToServerDialogHeight = 207;
    }

    public static class Names
    {
        public const string Dialog = nameof(ConfirmSaveDocumentsDialog);
    }
}
