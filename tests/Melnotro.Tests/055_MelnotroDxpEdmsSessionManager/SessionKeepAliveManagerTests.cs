/*
 * Tests the keep-alive managers that ask the host's DXP server manager to renew a session after a
 * failed call. A RealProxy implements IEDMS_DXPServerManager, records each TryRenewSessionOnError
 * request, and answers with NewSessionId. The constructor installs its transparent proxy into the
 * DXP global and Dispose removes it. The first test lets the platform API client fail on a token
 * the StandInServer refuses, then retry with the renewed one. The second calls the EDMS manager
 * directly to check the exception type and message the host is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using ComponentSyncServer;
using Melnotro.Dxp.Edms.SessionManager;
using Melnotro.PlatformAPIClient.Clients;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.EdmsSessionManager
{
    /// <summary>
    /// Part 055's keep-alive managers renewing a failed call's session through the host's server
    /// manager: the platform API client (287) whose token the server stand-in refuses, renewed and
    /// called again; an HTTP 401 inside an aggregate reported as access denied, another failure as
    /// itself; a refused renewal gives no session.
    /// </summary>
    public class SessionKeepAliveManagerTests : IDisposable
    {
        /// <summary>The host's server manager: renews with the session it is given, and records each request.</summary>
        private sealed class ServerManager : RealProxy
        {
            /// <summary>
            /// When this is null, renewal fails: the proxy returns false and writes null to the out
            /// argument.
            /// </summary>
            public string NewSessionId;
            /// <summary>
            /// Each entry holds the exception type, the message and the old session id, in call
            /// order.
            /// </summary>
            public readonly List<(string Type, string Message, string SessionId)> Requests = new List<(string, string, string)>();

            public ServerManager() : base(typeof(IEDMS_DXPServerManager)) { }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                // Any other member of the interface throws, so an unexpected call fails the test.
                if (call.MethodName != nameof(IEDMS_DXPServerManager.TryRenewSessionOnError))
                    throw new NotSupportedException(call.MethodName);
                // The lock keeps concurrent calls from corrupting the list.
                lock (Requests)
                    Requests.Add(((string)call.Args[0], (string)call.Args[1], (string)call.Args[2]));
                // The arguments are copied so the fourth one, the out parameter for the new
                // session, can be set. ReturnMessage carries it back to the caller with the bool
                // result.
                var args = call.Args.ToArray();
                args[3] = NewSessionId;
                return new ReturnMessage(NewSessionId != null, args, args.Length, call.LogicalCallContext, call);
            }
        }

        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "sessions-" + Guid.NewGuid().ToString("N")));
        private readonly ServerManager serverManager = new ServerManager();

        public SessionKeepAliveManagerTests()
        {
            server.Start();
            DXP.Edms.DxpServerManager = (IEDMS_DXPServerManager)serverManager.GetTransparentProxy();
        }

        public void Dispose()
        {
            DXP.Edms.DxpServerManager = null;
            server.Dispose();
        }

        [Fact]
        public async Task ThePlatformApiClientsRefusedTokenIsRenewedByTheHost()
        {
            server.AddSystemModelVersion("system-design:sdm:1", "Board", 2, "http://127.0.0.1/sdm/1/2");
            // Renewal hands back the server's real session, so the retried call succeeds.
            serverManager.NewSessionId = server.SessionId;
            // The client starts with the session "expired", which the server refuses.
            var client = new PlatformAPIClientSM(server.PlatformApiAddress, "expired", new PlatformApiSessionKeepAliveManager());

            var result = await client.LatestSdmVersionAsync("system-design:sdm:1", "v1.1.0");

            Assert.Empty(result.Errors);
            Assert.Equal(2, result.Data.SysSdmSystemModelById.LatestVersion.Version);
            var request = serverManager.Requests.Single();
            // The host gets the access-denied message, not the server's own text, together with
            // the old session id.
            Assert.Equal("access denied! user login required for this service", request.Message);
            Assert.Equal("expired", request.SessionId);
        }

        [Fact]
        public async Task AnUnauthorizedAnswerIsReportedAsAccessDeniedAndOtherFailuresAsThemselves()
        {
            serverManager.NewSessionId = "renewed";
            var manager = new EdmsSessionKeepAliveManager();

            // A 401 wrapped in an AggregateException is reported with the inner exception's type
            // and the access-denied message.
            var renewed = await manager.TryRefreshSessionAsync("old", new AggregateException(
                new HttpRequestException("Response status code does not indicate success: 401 (Unauthorized).")));
            // A failure that is not HTTP is passed on with its own type and message.
            manager.TryRefreshSession("old", new InvalidOperationException("The vault is offline."));
            // From here on, renewal is refused.
            serverManager.NewSessionId = null;
            // A 500 is not treated as unauthorized, so its text passes through unchanged. The
            // refused renewal yields null.
            var refused = manager.TryRefreshSession("old", new HttpRequestException("Response status code does not indicate success: 500 (Internal Server Error)."));

            Assert.Equal("renewed", renewed);
            Assert.Null(refused);
            Assert.Equal(new[]
            {
                (typeof(HttpRequestException).ToString(), "access denied! user login required for this service", "old"),
                (typeof(InvalidOperationException).ToString(), "The vault is offline.", "old"),
                (typeof(HttpRequestException).ToString(), "Response status code does not indicate success: 500 (Internal Server Error).", "old"),
            }, serverManager.Requests);
        }
    }
}
