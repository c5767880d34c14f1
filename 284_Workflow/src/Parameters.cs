/*
 * Parameter key strings. Every value up to NotRefreshVaultExplorer equals its constant's name. The
 * last seven, prefixed Eda, hold upper snake case keys instead.
 */
namespace Workflow
{
    internal static class Parameters
    {
        /// <summary>
        /// Differs from ADParam.Id ("id") only by case, as do ManagedProjectGUID, Path and Owner,
        /// so a case-sensitive lookup treats each pair as two keys.
        /// </summary>
        public const string Id = "Id";

        public const string Url = "Url";

        public const string ProcessId = "ProcessId";

        public const string PartId = "PartId";

        public const string PartData = "PartData";

        public const string FieldId = "FieldId";

        public const string InitialFolderId = "InitialFolderId";

        public const string RevisionId = "RevisionId";

        public const string Result = "Result";

        public const string ErrMsg = "ErrMsg";

        public const string Index = "Index";

        public const string ManagedProjectGUID = "ManagedProjectGUID";

        public const string ManagedProjectName = "ManagedProjectName";

        public const string Title = "Title";

        public const string Source = "Source";

        public const string CategoryToFocusGUID = "CategoryToFocusGUID";

        public const string CategoryToExclude = "CategoryToExclude";

        public const string FolderTypeFilter = "FolderTypeFilter";

        public const string ProjectVCSPath = "ProjectVCSPath";

        public const string ProjectFullPath = "ProjectFullPath";

        public const string DesignVault = "DesignVault";

        public const string Path = "Path";

        public const string VaultGUID = "VaultGUID";

        public const string ProjectGUID = "ProjectGUID";

        public const string WorkingCopyDir = "WorkingCopyDir";

        public const string Owner = "Owner";

        public const string Message = "Message";

        public const string ItemGUID = "ItemGUID";

        /// <summary>
        /// Same text as DatasheetParams.ShortFileName.
        /// </summary>
        public const string FileName = "FileName";

        public const string NotRefreshVaultExplorer = "NotRefreshVaultExplorer";

        /// <summary>
        /// From here on, names and values differ: EdaProcessInstanceId is "PROCESS_INSTANCE_ID" and
        /// EdaPublishItems is just "ITEMS", so match keys by value, not by name.
        /// </summary>
        public const string EdaProcessInstanceId = "PROCESS_INSTANCE_ID";

        public const string EdaPublishItems = "ITEMS";

        public const string EdaProjectId = "PROJECT_ID";

        public const string EdaPlmInstanceId = "PLM_INSTANCE_ID";

        public const string EdaRequestId = "REQUEST_ID";

        public const string EdaTaskId = "TASK_ID";

        public const string EdaTemplateId = "TEMPLATE_ID";
    }
}
