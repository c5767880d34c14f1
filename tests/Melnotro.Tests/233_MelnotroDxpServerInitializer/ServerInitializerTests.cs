using System.IO;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using Melnotro.Sdk.DxpAppServer.Common;
using Melnotro.Tests.HostTests;
using RT_ClientServerInterface;
using Xunit;

namespace Melnotro.Tests.DxpServerInitializer
{
    /// <summary>
    /// The host creates the initializer by name through DotNetSupport at start and hands it its
    /// service name, which the server's clients then send: letters only, a default when there is none.
    /// </summary>
    public class ServerInitializerTests
    {
        [Theory]
        [InlineData("My-App 2", "MyApp")]
        [InlineData("", "MelnotroDesigner")]
        public void HostServiceNameReachesTheServerClients(string name, string expected)
        {
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(Path.Combine(HostRun.OutputFolder, "Melnotro.DxpServerInitializer.dll"),
                "Melnotro.DxpServerInitializer.Factory");

            ((IDxpServerInitializer)((ObjectHandle)handle).Unwrap()).SetHostServiceName(name);

            Assert.Equal(expected + "-VaultClient", ServiceCallerContext.Current.GetUserAgent("VaultClient"));
        }
    }
}
