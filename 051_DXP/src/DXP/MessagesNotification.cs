using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The notification the messages panel's list sends when its messages change: of the messages
    /// type (Consts.cMessagesNotification) with the code of the change.
    /// </summary>
    public class MessagesNotification : BaseNotification
    {
        public MessagesNotification(int aCode) : base(Consts.cMessagesNotification, aCode, null)
        {
        }
    }
}
