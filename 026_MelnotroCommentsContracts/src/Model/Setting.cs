/*
 * Defines the filter choices and the setting key strings for stored user preferences.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum ProvidersFilter
    {
        all = 0,
        lwtask,
        comment,
        jira
    }

    public static class UserSettingsNames
    {
        /// <summary>
        /// Separator used to join several IDs into a single setting string, such as the list of
        /// selected users.
        /// </summary>
        public const string IDsSeparator = "|";
        public const string MigratedToSelectedUsersSetting = "MigratedToSelectedUsersSetting";
        public const string SelectedUsers = "SelectedUsers";
        public const string UserFrom = "UserFrom";
        public const string CurrentDocumentOnly = "CurrentDocumentOnly";
        public const string UnresolvedOnly = "UnresolvedOnly";
        public const string NotificationType = "NotificationType";
        public const string FilterEnabled = "FilterEnabled";
        public const string ShowCommentsOnDocument = "ShowCommentsOnDocument";
        public const string TasksOnly = "TasksOnly";
        public const string ProviderFrom = "ProviderFrom";
    }

    /// <summary>
    /// User filter choices, with all as zero and the default value.
    /// </summary>
    public enum UsersFilter
    {
        all = 0,
        my,
        from,
        none
    }
}
