using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A notification of the vault data (EDM) that the host broadcasts to its modules; its code
    /// says what changed (3: refresh the vault explorer; 10: items deleted, their GUIDs in its
    /// parameters, which its data gives).
    /// </summary>
    public class EDMNotification : INotification, ITypedNotification, IDataForEDM_Notification
    {
        private readonly int code;

        public EDMNotification(int argCode)
        {
            code = argCode;
        }

        /// <summary>A notification with its parameters (the GUIDs of what changed ...) and a description.</summary>
        public EDMNotification(int argCode, string argParameters, string argDescription) : this(argCode)
        {
            Parameters = argParameters;
            Description = argDescription;
        }

        public string Parameters { get; }

        public string GetNotificationType() => Consts.cEDM_Notification;

        public int GetNotificationCode() => code;

        public object GetNotificationData() => this;

        public string GetDItemGUID() => Parameters ?? string.Empty;

        public string Description { get; }

        public int GetCode()
        {
            return code;
        }
    }
}
