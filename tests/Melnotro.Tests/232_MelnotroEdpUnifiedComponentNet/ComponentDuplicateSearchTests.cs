/*
 * Checks the component editor's duplicate search by loading Melnotro.Edp.UnifiedComponentNet.dll
 * through DotNetSupport and calling it as IComponentDuplicateSearchService. The service takes the
 * search address and session handle from an IEDMS_Vault and queries the local server. That server
 * holds three indexed components, two marked as latest revision and one not. Vaults, component
 * definitions and part choice lists are transparent proxies from HostObject<T>, whose dictionaries
 * answer the members the service calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ComponentSyncServer;
using Melnotro.DotNetSupport;
using Melnotro.Tests.HostTests;
using Rt_ComponentLibrary;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.UnifiedComponentNet
{
    /// <summary>
    /// The duplicate check of the component editor: the host creates the service by name through
    /// DotNetSupport and calls it through its interface; the vault's search service, here the
    /// server stand-in, is asked for other released components with the same name or the same part
    /// choices.
    /// </summary>
    public class ComponentDuplicateSearchTests : IDisposable
    {
        /// <summary>
        /// Suffixes appended to each field name of the documents added to the server.
        /// </summary>
        private const string System = "DD420E8DDD8B445E911A0601BB2B6D53";
        private const string Dynamic = "C623975962814A5FAAD7FA1CD85DA0DB";

        /// <summary>
        /// Port 0 and a unique temporary folder per instance keep test runs from sharing a port or
        /// an index.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N")));
        private readonly IEDMS_Vault vault;

        public ComponentDuplicateSearchTests()
        {
            server.Start();
            // G-1 has two part choices separated by |. G-3 is not the latest revision, so it must
            // never count as a duplicate.
            server.AddSearchDocument(Component("G-1", "R-10K", "Acme R-10K|Bolt RB-10K", latest: "1"));
            server.AddSearchDocument(Component("G-2", "C-1U", "Acme C-1U", latest: "1"));
            server.AddSearchDocument(Component("G-3", "C-2U", "Acme C-2U", latest: "0"));
            // The search URL is the server address plus /search, and the session handle is the id
            // the server issued.
            vault = HostObject<IEDMS_Vault>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetSearchServiceUrl"] = _ => server.Address + "/search",
                ["GetSessionHandle"] = _ => server.SessionId,
            });
        }

        public void Dispose() => server.Dispose();

        private static IComponentDuplicateSearchService CreateService()
        {
            // The assembly is loaded by file path and type name. The object comes back wrapped in
            // an ObjectHandle, which Unwrap opens.
            DotNetToolsConstructor.CreateDotNetTools(out var tools);
            var handle = ((IDotNetTools)tools).CreateObject(Path.Combine(HostRun.OutputFolder, "Melnotro.Edp.UnifiedComponentNet.dll"),
                "Melnotro.Edp.UnifiedComponentNet.ComponentDuplicateSearchService");
            return (IComponentDuplicateSearchService)((ObjectHandle)handle).Unwrap();
        }

        /// <summary>
        /// latest is "1" for the latest revision and "0" otherwise. Each part choice is
        /// manufacturer and MPN joined by a space, and choices are separated by |.
        /// </summary>
        private static Dictionary<string, string> Component(string guid, string name, string partChoices, string latest) => new Dictionary<string, string>
        {
            ["ContentType" + System] = "Component",
            ["LatestRevision" + System] = latest,
            ["ItemGUID" + System] = guid,
            ["Comment" + Dynamic] = name,
            ["DynamicData" + Dynamic] = partChoices,
        };

        /// <summary>
        /// FindParameterByName returns the given name whatever parameter is asked for. The part
        /// choice list answers Count, and Get by index.
        /// </summary>
        private static IComponentDefinition Definition(string guid, string name, params (string Manufacturer, string Mpn)[] partChoices)
        {
            var choices = partChoices;
            var list = HostObject<IPartChoiceDataList>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["Count"] = _ => choices.Length,
                ["Get"] = a => HostObject<IPartChoiceData>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["GetManufacturerName"] = _ => choices[(int)a[0]].Manufacturer,
                    ["GetMPN"] = _ => choices[(int)a[0]].Mpn,
                }),
            });
            return HostObject<IComponentDefinition>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetGUID"] = _ => guid,
                ["GetPartChoiceDatas"] = _ => list,
                ["FindParameterByName"] = _ => HostObject<IParameter>.Create(new Dictionary<string, Func<object[], object>> { ["GetValue"] = _ => name }),
            });
        }

        [Fact]
        public void AnotherReleasedComponentOfTheSameNameIsADuplicate()
        {
            var service = CreateService();
            // NEW named R-10K matches G-1, but G-1 is not its own duplicate. C-2U exists only in a
            // revision that is not the latest, and an empty name gives no duplicate.
            Assert.True(service.ComponentDuplicatesByNameExist(vault, Definition("NEW", "R-10K")));
            Assert.False(service.ComponentDuplicatesByNameExist(vault, Definition("G-1", "R-10K")));
            Assert.False(service.ComponentDuplicatesByNameExist(vault, Definition("NEW", "C-2U")));
            Assert.False(service.ComponentDuplicatesByNameExist(vault, Definition("NEW", "")));
        }

        [Fact]
        public void AComponentWithAllTheSamePartChoicesIsADuplicate()
        {
            var service = CreateService();
            // Both of G-1's choices match. One different choice, or no choices at all, gives no
            // duplicate.
            Assert.True(service.ComponentDuplicatesByPartChoicesExist(vault, Definition("NEW", "X", ("Acme", "R-10K"), ("Bolt", "RB-10K"))));
            Assert.False(service.ComponentDuplicatesByPartChoicesExist(vault, Definition("NEW", "X", ("Acme", "R-10K"), ("Acme", "R-4K7"))));
            Assert.False(service.ComponentDuplicatesByPartChoicesExist(vault, Definition("NEW", "X")));
        }

        /// <summary>
        /// An object of the host: the members the test gives answer, any other throws.
        /// </summary>
        private sealed class HostObject<T> : RealProxy
        {
            /// <summary>
            /// Maps a member name to a lambda that takes the call's arguments and returns its
            /// result.
            /// </summary>
            private readonly IDictionary<string, Func<object[], object>> members;

            private HostObject(IDictionary<string, Func<object[], object>> members) : base(typeof(T)) => this.members = members;

            public static T Create(IDictionary<string, Func<object[], object>> members) => (T)new HostObject<T>(members).GetTransparentProxy();

            /// <summary>
            /// Every interface call arrives here as a message. A known member's lambda result goes
            /// back as the return value, and an unknown member produces a NotImplementedException
            /// thrown at the caller.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (!members.TryGetValue(call.MethodName, out var member))
                    return new ReturnMessage(new NotImplementedException(call.MethodName), call);
                // No out arguments are returned, so the array is null and the count is 0.
                return new ReturnMessage(member(call.Args), null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
