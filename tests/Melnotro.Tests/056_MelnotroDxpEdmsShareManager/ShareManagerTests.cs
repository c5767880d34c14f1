/*
 * Tests the share manager against the StandInServer's sharing and token SOAP services. The
 * constructor makes a fake portal module that maps service-name keys to the server's addresses,
 * and a fake client that returns that module for any name. It sets the fake client as the DXP
 * global before creating the manager. The tests cover looking up a shared object's subject by its
 * original GUID, token caching, failures returned as error strings, and the asynchronous user
 * search when there is no server manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ComponentSyncServer;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Rt_Portal;
using Xunit;

namespace Melnotro.Tests.ShareManager
{
    /// <summary>
    /// The share manager as the host's server manager hands it out, against the server stand-in's
    /// sharing and token services, which the portal names.
    /// </summary>
    public class ShareManagerTests : IDisposable
    {
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "share-" + Guid.NewGuid().ToString("N")));
        private readonly Melnotro.Dxp.Edms.ShareManager.ShareManager shareManager;

        public ShareManagerTests()
        {
            server.Start();
            var urls = new Dictionary<string, string>
            {
                ["SharingSoapServiceURL"] = server.Address + "/sharing/sharing.asmx",
                ["TokenServiceURL"] = server.Address + "/token/token.asmx",
            };
            // The fake implements IServerModule and IPortal. Its URL call looks the key up in the
            // map, so a key not listed throws.
            var portal = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPRT_GlobalServiceUrl"] = a => urls[(string)a[0]],
            }, typeof(IPortal));
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServerModuleByName"] = a => portal,
            });
            // The manager is created only after the global client is in place.
            shareManager = new Melnotro.Dxp.Edms.ShareManager.ShareManager();
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            server.Dispose();
        }

        [Fact]
        public void A_shared_objects_token_is_asked_once_per_session_tenant_subject_and_level()
        {
            var subject = server.AddSharedObject("PRJ-1");

            // The original GUID is matched without case: "prj-1" finds "PRJ-1".
            var found = shareManager.GetSubjectGUIDByOriginalGUIDWithError(server.SessionId, "prj-1", out _, out var error);
            var token = shareManager.GetTokenByAccessLevelWithError(server.SessionId, "TENANT", found, 1, out _, out _);
            // Session, tenant and subject differ only in case from the first request, so the cache
            // serves the same token without asking the server.
            var again = shareManager.GetTokenByAccessLevelWithError(server.SessionId.ToUpperInvariant(), "tenant", found.ToUpperInvariant(), 1, out _, out _);
            // A different access level is a new cache key, and its token ends with the level,
            // "-3".
            var write = shareManager.GetTokenByAccessLevelWithError(server.SessionId, "TENANT", found, 3, out _, out _);

            Assert.Equal(subject, found);
            Assert.Null(error);
            Assert.Equal(token, again);
            Assert.EndsWith("-3", write);
            // Only two tokens were issued, one for level 1 and one for level 3.
            Assert.Equal(2, server.TokensIssued);
        }

        [Fact]
        public void Failures_come_back_as_errors_and_are_not_cached()
        {
            // An empty session gives null.
            Assert.Null(shareManager.GetSubjectGUIDByOriginalGUIDWithError("", "PRJ-1", out _, out _));
            // An unknown original GUID gives null with no error.
            Assert.Null(shareManager.GetSubjectGUIDByOriginalGUIDWithError(server.SessionId, "PRJ-2", out _, out var unknownError));
            // The token service's refusal comes back as the error text, with a null token.
            var token = shareManager.GetTokenByAccessLevelWithError(server.SessionId, "TENANT", "no-such-subject", 1, out _, out var tokenError);
            var subject = server.AddSharedObject("PRJ-2");

            Assert.Null(unknownError);
            Assert.Null(token);
            Assert.Contains("Unknown subject", tokenError);
            // The earlier miss was not cached: once PRJ-2 is shared, the same lookup finds it.
            Assert.Equal(subject, shareManager.GetSubjectGUIDByOriginalGUIDWithError(server.SessionId, "PRJ-2", out _, out _));
        }

        [Fact]
        public void A_user_search_without_the_hosts_server_manager_reports_its_failure_to_the_callback()
        {
            Rt_EDMS.IEDM_AsyncResult reported = null;
            var callback = HostObject.Of<Rt_EDMS.IEDM_AsyncCallback>(new Dictionary<string, Func<object[], object>>
            {
                ["HandleResult"] = a => { reported = (Rt_EDMS.IEDM_AsyncResult)a[0]; return null; },
            });

            // No DXP server manager is installed here, so the search fails at once. The result is
            // already done, and the same object is passed to the callback.
            var result = (Rt_EDMS.IEDM_Users2Result)shareManager.SearchUsersAsync("ann", true, 10, callback, null);

            Assert.True(result.IsDone());
            Assert.False(result.GetResult().GetSuccess());
            Assert.Same(result, reported);
        }
    }
}
