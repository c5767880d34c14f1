using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A notification of the vault data (EDM) that the host broadcasts to its modules; its code
    /// says what changed (3: refresh the vault explorer).
    /// </summary>
    public class EDMNotification : INotification
    {
        private readonly int code;

        public EDMNotification(int argCode)
        {
            code = argCode;
        }

        public int GetCode()
        {
            return code;
        }
    }
}
