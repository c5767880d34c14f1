/*
 * Holds the shared endpoint settings for remoting. The net.tcp address templates take a host name
 * as {0}. The timeout values are plain numbers whose unit is chosen by their users.
 */
namespace Melnotro.Mechatronic.Remoting
{
    public static class RemoteActionsSettings
    {
        public const string McadServerAddressTemplate = "net.tcp://{0}:4545/MelnotroMechatronicRemoting";
        public const string EcadServerAddressTemplate = "net.tcp://{0}:4646/MelnotroMechatronicRemoting";
        public const int GrpcMcadPort = 4545;
        public const int GrpcEcadPort = 4646;
        
        public const int OpenTimeout = 120;
        public const int CloseTimeout = 60;
        /// <summary>
        /// Evaluates to 1800, three times ReceiveTimeout's 600.
        /// </summary>
        public const int SendTimeout = 30 * 60;
        public const int ReceiveTimeout = 10*60;

        public enum CompareFilter
        {
            All = 0,
            IgnoreChangedID = 1
        }
    }
}
