using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers
{
    /// <summary>What the confirm-save dialog shows of the documents: their rows, icons and counted nouns.</summary>
    internal static class ConfirmSaveHelper
    {
        /// <summary>
        /// The row of a modified document, saved locally unless the host decided otherwise (to the
        /// server when that is proposed and possible); null for a document that is not modified.
        /// </summary>
        public static SaveDocumentInfoViewModel GetSaveDocumentInfoViewModel(ISaveDocumentInfo documentInfo, bool proposeSaveToServer)
        {
            if (documentInfo == null || !documentInfo.GetIsModified())
                return null;
            var canSaveToServer = proposeSaveToServer && documentInfo.GetCanSaveToServer();
            if (documentInfo.GetDecision() == TSaveDocumentDecision.sddUndefined)
                documentInfo.SetDecision(canSaveToServer ? TSaveDocumentDecision.sddSaveToServer : TSaveDocumentDecision.sddSaveLocally);
            return new SaveDocumentInfoViewModel(documentInfo, canSaveToServer);
        }

        /// <summary>The icon of a document kind (empty without a kind).</summary>
        public static string GetIconPathFromDocumentKind(string kind) =>
            string.IsNullOrEmpty(kind) ? string.Empty
                : DXP.GlobalVars.ImageService.GetIconPathFromDocumentKind(kind, Melnotro.Dxp.Interfaces.ImageSize.x16);

        /// <summary>
        /// The text with its leading count's noun in the plural when the count is not one:
        /// "2 document" gives "2 documents", "1 document" stays.
        /// </summary>
        public static string GetPluralString(string text)
        {
            var parts = text.Split(new[] { ' ' }, 2);
            if (parts.Length < 2 || !int.TryParse(parts[0], out var count) || count == 1 || parts[1].EndsWith("s"))
                return text;
            return text + "s";
        }
    }
}
