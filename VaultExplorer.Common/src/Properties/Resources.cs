/*
 * Holds the user-facing texts as static properties that return fixed string literals, so callers
 * read them like resource entries; none depends on culture or state.
 */
namespace VaultExplorer.Common.Properties
{
    /// <summary>
    /// The vault explorer's texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Message_SearchResultIsEmpty => "The search returned no result.";

        /// <summary>
        /// Unlike the other messages, this text has no closing period, so a caller that appends
        /// punctuation gets it only once.
        /// </summary>
        public static string Message_ServerWasUnableToProcessRequest => "Server was unable to process request";

        public static string Message_AnUnexpectedErrorHasOccured => "An unexpected error has occurred.";

        /// <summary>{0}: the folder.</summary>
        public static string ErrorMsg_UnableCreateDestinationFolder => "Unable to create the destination folder {0}.";

        public static string Title_ChooseDestinationFolder => "Choose destination folder";
    }
}
