/*
 * Holds string keys naming the fields of notification data, such as GUIDs, type, code, preference
 * target and document file names, plus one delimiter character.
 */
namespace RT_NotificationContext
{
    public class Consts
    {
        /// <summary>
        /// A semicolon that separates several values held in one string.
        /// </summary>
        public const char cNotificationValueDelimiter = ';';

        public const string cNotificationGuid = "NotificationGuid";

        public const string cNotificationGuids = "NotificationGuids";

        public const string cNotificationType = "Type";

        public const string cNotificationCode = "Code";

        public const string cPreferencesServerName = "PreferencesServerName";

        public const string cPreferencesPageName = "PreferencesPageName";

        public const string cDocumentOpenDocumentId = "OpenDocumentId";

        public const string cDocumentNotificationFileName = "FileName";

        public const string cDocumentNotificationOldFileName = "OldFileName";

        public const string cDocumentRenamedNotificationNewFileName = "NewFileName";

        public const string cDocumentRenamedNotificationProjectFileName = "ProjectFileName";
    }
}
