namespace VaultExplorer.Common.Properties
{
    /// <summary>
    /// The vault explorer's texts shown to the user.
    /// </summary>
    public static class Resources
    {
        public static string Message_SearchResultIsEmpty => "The search returned no result.";

        public static string Message_ServerWasUnableToProcessRequest => "Server was unable to process request";

        public static string Message_AnUnexpectedErrorHasOccured => "An unexpected error has occurred.";
    }
}
