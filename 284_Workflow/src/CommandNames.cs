/*
 * Command name strings in two groups. The first twenty-one values are each their constant's name
 * plus the suffix _URL; for example, ShowTask is "ShowTask_URL". The remaining eleven equal their
 * constant names exactly, with no suffix.
 */
namespace Workflow
{
    internal static class CommandNames
    {
        /// <summary>
        /// Keep CreateProcess apart from CreateProject in the other group: this one is
        /// "CreateProcess_URL", that one just "CreateProject".
        /// </summary>
        public const string CreateProcess = "CreateProcess_URL";

        public const string ShowTask = "ShowTask_URL";

        public const string NewProject = "NewProject_URL";

        public const string ShowProcessInstance = "ShowProcessInstance_URL";

        public const string OpenInSystemWebBrowser = "OpenInSystemWebBrowser_URL";

        public const string BrowseMultipleReleasedItems = "BrowseMultipleReleasedItems_URL";

        public const string ShowProjectReleaseView = "ShowProjectReleaseView_URL";

        public const string ShowProjectReviewPackager = "ShowProjectReviewPackager_URL";

        public const string SelectProjectTemplate = "SelectProjectTemplate_URL";

        public const string SelectRepositoryPath = "SelectRepositoryPath_URL";

        public const string BrowseFolders = "BrowseFolders_URL";

        public const string SelectDirectory = "SelectDirectory_URL";

        public const string OpenProject = "OpenProject_URL";

        public const string HandleProjectConversion = "HandleProjectConversion_URL";

        public const string UploadAttachment = "UploadAttachment_URL";

        public const string GetSubdirectoriesNamesFromDirectory = "GetSubdirectoriesNamesFromDirectory_URL";

        public const string RefreshTasklist = "RefreshTasklist_URL";

        public const string OpenAttachmentFromServer = "OpenAttachmentFromServer_URL";

        public const string CreateComponent = "CreateComponent_URL";

        public const string EditComponent = "EditComponent_URL";

        /// <summary>
        /// Last name carrying the _URL suffix; every name after it has none.
        /// </summary>
        public const string InitializeEdaPublish = "InitializeEdaPublish_URL";

        /// <summary>
        /// From here on, each value is exactly its constant's name; for example, GetPartRequests is
        /// "GetPartRequests".
        /// </summary>
        public const string GetPartRequests = "GetPartRequests";

        /// <summary>
        /// Three part request start names share the prefix StartPartRequest and differ only in the
        /// ending: UsingDefaults, FromPartData and FromSupplierSearch.
        /// </summary>
        public const string StartPartRequestUsingDefaults = "StartPartRequestUsingDefaults";

        public const string StartPartRequestFromPartData = "StartPartRequestFromPartData";

        public const string StartPartRequestFromSupplierSearch = "StartPartRequestFromSupplierSearch";

        public const string SubmitRequest = "SubmitRequest";

        public const string CreateProject = "CreateProject";

        public const string ProjectActivity = "ProjectActivity";

        public const string ConvertToManagedProject = "ConvertToManagedProject";

        public const string CloneManagedProject = "CloneManagedProject";

        public const string ProjectRelease = "ProjectRelease";

        public const string ManagedProjectMenu = "ManagedProjectMenu";
    }
}
