namespace Melnotro.Services.ManagedLibraries.Contracts
{
    public static class ManagedLibrariesConstants
    {
        public const string ApiVersion1P0 = "1.0";

        /// <summary>
        /// Points at 1.0; changing this changes the version every client built with it sends.
        /// </summary>
        public const string CurrentApiVersion = ApiVersion1P0;

        public static class Endpoints
        {
            public const string Api = "/api";

            /// <summary>
            /// Gives "/api/v1.0".
            /// </summary>
            public const string ApiV1P0 = Api + "/v1.0";

            /// <summary>
            /// Resource paths start with "/" and are joined to the service URL and version by the
            /// base client.
            /// </summary>
            public const string SharedLibraries = "/SharedLibraries";
            public const string DefaultSharedLibrary = "/DefaultSharedLibrary";
            public const string DefaultSharedLibraryMode = "/DefaultSharedLibraryMode";

            /// <summary>
            /// No leading slash; DefaultSharedLibraryShare adds it between the parts.
            /// </summary>
            public const string ShareAction = "share";
            public const string DefaultSharedLibraryShare = DefaultSharedLibrary + "/" + ShareAction;
        }

        public static class LicenseFeatures
        {
            // Feature enabling basic functionality for Library Sharing only
            // This should be the default when accessing Library Sharing in terms of Licensing
            public const string LibrarySharingBasic = "Melnotro_AFS_ShareLib_Basic";

            // Feature enabling use of specific or all librares shared with you based on the Library Sharing Basic feature.
            public const string LibrarySharingUse = "Melnotro_AFS_ShareLib_Use";

            /// <summary>
            ///  Global Libraries
            /// </summary>
            public const string GlobalLibraries = "Melnotro_AFS_GlobalLibraries";
        }
    }
}
