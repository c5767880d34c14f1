namespace VaultExplorer.Common.RevisionAspects.Properties
{
    /// <summary>
    /// The revision aspects' texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Text_Unknown => "Unknown";

        /// <summary>The host's text for a 3D model its licence does not cover (RT_OccWrapper.Consts).</summary>
        public static string InvalidSWLicenseMessage => RT_OccWrapper.Consts.cInvalidSWLicenseMessage;

        /// <summary>{0}: the failure.</summary>
        public static string Message_ImpossibleToLoadImage => "Impossible to load the image: {0}";

        public static string ErrorMsg_FailedToDownloadDocuments => "Failed to download documents";

        public static string ErrorMsg_NoDocumentsDownloaded => "No documents were downloaded.";

        public static string ErrorMsg_CanNotCreateTemporaryDirectory => "Cannot create a temporary directory.";
    }
}
