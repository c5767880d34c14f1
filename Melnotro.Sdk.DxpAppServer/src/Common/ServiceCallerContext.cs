using System;
using System.IO;

namespace Melnotro.Sdk.DxpAppServer.Common
{
    /// <summary>
    /// Who calls the server's services: the host program's service name, which every client sends
    /// ahead of its own name in the User-Agent ("MelnotroDesigner-VaultClient"). The host sets it at
    /// start (233's Factory); until then it is the last folder of the base directory.
    /// </summary>
    public sealed class ServiceCallerContext
    {
        public static ServiceCallerContext Current { get; } = new ServiceCallerContext();

        public string HostServiceName { get; set; } = Path.GetFileName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'));

        public string GetUserAgent(string clientName) => $"{HostServiceName}-{clientName}";
    }
}
