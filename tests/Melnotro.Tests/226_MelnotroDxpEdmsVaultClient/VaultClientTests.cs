/*
 * Creates a vault client through the host's .NET tools and the VaultClient factory, points it at a
 * local server holding one lifecycle state, and checks that reading lifecycle states produces
 * design data objects carrying that state's fields. The read is tested both synchronously and
 * through a callback. Each test builds a Case in a fresh application domain and calls it through a
 * proxy, so Case's statics, the host client and the server exist only in that domain. Case's
 * constructor starts the server, adds the vault object and installs the host client; Dispose
 * undoes both. The design data module returns Record proxies, which store Set calls, answer Get
 * calls and are queued so a test can find the state by its GUID.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml.Linq;
using ComponentSyncServer;
using Melnotro.DotNetSupport;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Rt_EDesignData;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.EdmsVaultClient
{
    /// <summary>
    /// The vault client the host makes through the part's factory, reading the server stand-in's
    /// vault into the design data server's objects, at once or in the background. Each test runs in
    /// its own application domain: the client's cache (058) sets Entity Framework's one configuration
    /// of the process, which the uploader's tests (228) set otherwise.
    /// </summary>
    public class VaultClientTests
    {
        [Fact]
        public void Lifecycle_states_are_read_into_the_design_data_servers_objects() => InOwnDomain(c => c.LifecycleStatesAreRead());

        [Fact]
        public void A_background_read_reports_its_done_result_to_the_callback_and_a_refused_session_fails_it_with_the_servers_message()
            => InOwnDomain(c => c.BackgroundReadAndRefusedSession());

        /// <summary>
        /// The new domain copies the current domain's setup, so it loads the same assemblies. Case
        /// derives from MarshalByRefObject, so CreateInstanceAndUnwrap returns a proxy into that
        /// domain.
        /// </summary>
        private static void InOwnDomain(Action<Case> test)
        {
            var domain = AppDomain.CreateDomain("vault client", null, AppDomain.CurrentDomain.SetupInformation);
            using (var c = (Case)domain.CreateInstanceAndUnwrap(typeof(Case).Assembly.FullName, typeof(Case).FullName))
                test(c);
        }
    }

    public class Case : MarshalByRefObject, IDisposable
    {
        /// <summary>The design data server's objects the conversions made (the client reads its factory once).</summary>
        private static readonly ConcurrentQueue<Record> Made = new ConcurrentQueue<Record>();
        /// <summary>
        /// A module that answers only CreateLifeCycleState and is also given IEDesignDataInterface
        /// and IEDesignData_EDMSFactory as further types. Each call queues a new Record in Made.
        /// </summary>
        private static readonly IServerModule EDesignData = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
        {
            ["CreateLifeCycleState"] = a => Record.Make(Made),
        }, typeof(IEDesignDataInterface), typeof(IEDesignData_EDMSFactory));

        /// <summary>
        /// The server's folder lives under the temp path and is made unique to each Case by a new
        /// GUID.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "vaultclient-" + Guid.NewGuid().ToString("N")));

        public Case()
        {
            server.Start();
            // The state's GUID is "S-" plus the vault GUID, which State() later uses to find the
            // object made from it. StateIndex is sent as text and checked later as the integer 2.
            server.AddVaultObject(new XElement("ALU_LifeCycleState", new XElement("GUID", "S-" + server.VaultGuid), new XElement("HRID", "Released"),
                new XElement("Description", "Ready for use"), new XElement("StateIndex", "2"), new XElement("Color", "00FF00"), new XElement("IsApplicable", "true")));
            var clientApi = HostObject.Of<IClientAPI_Interface>(new Dictionary<string, Func<object[], object>>
            {
                ["SpecialFolder_MelnotroAllUserApplicationData"] = a => Path.Combine(Path.GetTempPath(), "vaultclient-data"),
            });
            // SupportsUIFeature answers true only for "NoGUI".
            var productInfo = HostObject.Of<IProductInfo>(new Dictionary<string, Func<object[], object>> { ["SupportsUIFeature"] = a => (string)a[0] == "NoGUI" });
            // The client supplies the vault client's host: the client API, product info, and the
            // EDesignData module by name, with null for any other name.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientAPI"] = a => clientApi,
                ["ProductInfo"] = a => productInfo,
                ["GetServerModuleByName"] = a => (string)a[0] == "EDesignData" ? EDesignData : null,
            });
        }

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            server.Dispose();
        }

        private IEDMS_VaultClient Client(string session)
        {
            // The host's .NET tools create the factory from the VaultClient assembly's file by
            // type name, and its handle is unwrapped below.
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(typeof(Melnotro.Dxp.Edms.VaultClient.Factory).Assembly.Location, "Melnotro.Dxp.Edms.VaultClient.Factory");
            // The vault reports this server's vault service URL and GUID along with the given
            // session handle. A client built with "EXPIRED" therefore presents a session the
            // server refuses.
            var vault = HostObject.Of<IEDMS_Vault>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServiceURL"] = a => server.Address + "/vault/vault.asmx",
                ["GetVaultGUID"] = a => server.VaultGuid,
                ["GetHRID"] = a => "Stand-in vault",
                ["GetUserGUID"] = a => "USER-1",
                ["GetSessionHandle"] = a => session,
            });
            return ((IEDMS_VaultClientFactory)((ObjectHandle)handle).Unwrap()).CreateVaultClient(vault);
        }

        /// <summary>
        /// Single fails unless exactly one made object carries the state's GUID, so in the
        /// background test the refused read must not add a second one.
        /// </summary>
        private Record State() => Made.Single(r => r.Get("GUID") as string == "S-" + server.VaultGuid);

        public void LifecycleStatesAreRead()
        {
            // The synchronous flag makes the call finish before it returns, so the result is
            // already done and no callback is passed.
            var result = Client(server.SessionId).GetLifeCycleStates(new TEDMS_VaultFlags(TEDMS_VaultFlag.EDM_VAULT_RUN_SYNCHRONOUSLY), "", false, null, null);

            Assert.True(result.IsDone());
            Assert.True(result.GetResult().GetSuccess());
            var state = State();
            // The values come back through the Record's Set calls; the server's StateIndex arrives
            // under the name Index.
            Assert.Equal(new object[] { "Released", "Ready for use", 2, "00FF00", true }, new[] { state.Get("HRID"), state.Get("Description"), state.Get("Index"), state.Get("Color"), state.Get("IsApplicable") });
        }

        public void BackgroundReadAndRefusedSession()
        {
            // Collects the results the callback hands in. Each TryTake below waits up to 20
            // seconds for one.
            var results = new BlockingCollection<IEDM_AsyncResult>();
            var callback = HostObject.Of<IEDM_AsyncCallback>(new Dictionary<string, Func<object[], object>> { ["HandleResult"] = a => { results.Add((IEDM_AsyncResult)a[0]); return null; } });

            // With default flags the read runs in the background and reports through the callback.
            Client(server.SessionId).GetLifeCycleStates(new TEDMS_VaultFlags(), "", false, callback, null);
            Assert.True(results.TryTake(out var read, TimeSpan.FromSeconds(20)));
            Client("EXPIRED").GetLifeCycleStates(new TEDMS_VaultFlags(), "", false, callback, null);
            Assert.True(results.TryTake(out var refused, TimeSpan.FromSeconds(20)));

            Assert.True(read.IsDone() && read.GetResult().GetSuccess());
            Assert.Equal("Released", State().Get("HRID"));
            Assert.True(refused.IsDone());
            Assert.False(refused.GetResult().GetSuccess());
            Assert.Contains("Invalid session", refused.GetResult().GetFirstErrorMessage());
        }

        /// <summary>
        /// An object of the design data server (a lifecycle state ...): what a SetX call stores, GetX reads.
        /// </summary>
        private sealed class Record : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// Values are keyed by the member name after "Set"; for example, SetHRID("Released")
            /// stores "Released" under HRID.
            /// </summary>
            private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            /// <summary>
            /// The proxy starts out as IULB_LifeCycleState, and CanCastTo widens it to any
            /// interface.
            /// </summary>
            private Record() : base(typeof(IULB_LifeCycleState))
            {
            }

            public static object Make(ConcurrentQueue<Record> made)
            {
                var record = new Record();
                made.Enqueue(record);
                return record.GetTransparentProxy();
            }

            public object Get(string name) => values.TryGetValue(name, out var value) ? value : null;

            /// <summary>
            /// A one-argument Set call stores its argument, and a Get call returns the stored value
            /// or null. Every other call returns null with no out arguments.
            /// </summary>
            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                if (call.MethodName.StartsWith("Set", StringComparison.Ordinal) && call.InArgCount == 1)
                    values[call.MethodName.Substring(3)] = call.InArgs[0];
                return new ReturnMessage(call.MethodName.StartsWith("Get", StringComparison.Ordinal) ? Get(call.MethodName.Substring(3)) : null, null, 0, call.LogicalCallContext, call);
            }

            /// <summary>
            /// Required by IRemotingTypeInfo.
            /// </summary>
            public string TypeName { get; set; }

            /// <summary>
            /// Any interface cast succeeds, so the transparent proxy passes as whatever interface
            /// the client asks for.
            /// </summary>
            public bool CanCastTo(Type fromType, object o) => fromType.IsInterface;
        }
    }
}
