using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>A system notification (Consts.cSystemNotification) with its code, as a plug-in broadcasts it.</summary>
    public class SystemNotification : BaseNotification, ISystemNotification
    {
        public SystemNotification(int code) : base(Consts.cSystemNotification, code, null)
        {
        }
    }
}
