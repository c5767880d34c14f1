using VaultExplorer.Aspect.Interfaces;

namespace VaultExplorer.Common.NotificationEntities
{
    /// <summary>The explorer's notification that folders changed (the aspect's notification that lists them).</summary>
    public class NotificationAddFolderListToForceRefresh : Notification
    {
        public NotificationAddFolderListToForceRefresh(IVEN_AddFolderListToForceRefresh instance)
            : base(NotificationTypes.AddFolderListToForceRefresh)
        {
            IVEN_Instance = instance;
        }

        public IVEN_AddFolderListToForceRefresh IVEN_Instance { get; }
    }
}
