/*
 * Drives the server design reuse provider against a vault built with Fake. Its asynchronous
 * requests build their result at once but queue the callback, and Load drains that queue in order.
 * The constructor sets three private static fields by reflection (the server manager, the vault
 * file cache and the helper factory's lazy) and sets the global client; Dispose puts them back.
 * These values are process-wide, so overlapping tests would see each other's. Interface lists are
 * Fake objects recorded in lists, and the helper factory's list adapter reads them back by
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Basic;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.DataProvider;
using Melnotro.Tests.EdpUI;
using RT_ClientServerInterface;
using RT_DotNetHelperFactory;
using RT_InterfaceListAdapter;
using rt_basic;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.DesignReuseDataProvider
{
    /// <summary>
    /// The server provider over a vault fake whose requests call back after they were queued, as
    /// the host's do: the folder tree built up to the roots, hidden states, reuse block models and
    /// the default folder, and a failed request ending the load.
    /// </summary>
    public class ServerReuseItemsTests : IDisposable
    {
        /// <summary>
        /// Content type GUIDs given to revisions. Revision sets IsSnippet only for Snippet, so
        /// revisions with Block are the non-snippet kind.
        /// </summary>
        private const string Snippet = "CC117CB3-AF0B-42E0-B518-02199C8E4578";
        private const string Block = "E9AD78C4-DF30-4278-A945-7C2E422802EA";
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static;
        private static readonly FieldInfo ServerManager = typeof(EDP.Utils).GetField("dxpServerManager", Hidden);
        private static readonly FieldInfo FileCache = typeof(EDP.Utils).GetField("vaultFileCache", Hidden);
        private static readonly FieldInfo HelperFactory = typeof(DotNetHelpers).GetField("LazyFactory", Hidden);
        /// <summary>
        /// Captured at construction so Dispose can restore the helper factory the rest of the
        /// process uses.
        /// </summary>
        private readonly object originalFactory = HelperFactory.GetValue(null);
        /// <summary>
        /// Each IInterfaceList paired with its items. CreateInterfaceListAdapter finds the pair by
        /// reference, so every list the vault returns must come from List.
        /// </summary>
        private readonly List<Tuple<object, object[]>> lists = new List<Tuple<object, object[]>>();
        /// <summary>
        /// Deferred HandleResult calls, run first in, first out by Load. A callback that issues new
        /// requests adds to this queue, and the drain loop runs those as well.
        /// </summary>
        private readonly Queue<Action> callbacks = new Queue<Action>();
        /// <summary>
        /// Requests the provider added to its async result list and has not removed.
        /// CancelAndClearAll empties it together with callbacks.
        /// </summary>
        private readonly List<object> queued = new List<object>();

        public ServerReuseItemsTests()
        {
            ServerManager.SetValue(null, Fake<IEDMS_DXPServerManager>("GetDiscoveryService", null));
            FileCache.SetValue(null, Fake<IEDMS_VaultFileCache>());
            // The adapter answers GetCount and Get(i) from the array registered for that list, so
            // lists.Single throws if a list was not made through List.
            var factory = Fake<IDotNetHelperFactory>("CreateInterfaceListAdapter", (Func<object[], object>)(a =>
            {
                var items = lists.Single(l => ReferenceEquals(l.Item1, a[0])).Item2;
                return Fake<IInterfaceListAdapter>("GetCount", items.Length, "Get", (Func<object[], object>)(i => items[(int)i[0]]));
            }));
            // Wrapped in a Lazy because the reflected field holds a Lazy of the factory.
            HelperFactory.SetValue(null, new Lazy<IDotNetHelperFactory>(() => factory));
            // OptionExists answers false for every option name.
            var options = Fake<IInternalOptions>("OptionExists", false);
            DXP.GlobalVars.Client = Fake<IClient>("GetInternalOptions", options);
        }

        public void Dispose()
        {
            // Null and the captured factory put the statics back as they were before the
            // constructor.
            ServerManager.SetValue(null, null);
            FileCache.SetValue(null, null);
            HelperFactory.SetValue(null, originalFactory);
            DXP.GlobalVars.Client = null;
        }

        [Fact]
        public void Server_items_are_listed_in_their_folder_tree_with_block_models_and_the_default_folder()
        {
            // statesFound true makes the lifecycle state request succeed.
            var provider = Load(true, out var success, out _);

            Assert.True(success);
            var root = Assert.Single(provider.ReuseItemsFolders);
            Assert.Equal("Managed Content", root.Name);
            // S2 is in state H, which State marks invisible, so the root lists only S1. B1 lives
            // in the child folder fB.
            Assert.Equal(new[] { "S1" }, root.ReuseItems.Select(i => i.Name));
            var blocks = Assert.Single(root.SubFolders);
            // fB differs from the root only in its parent and its folder type GUID, and it is
            // expected as the default folder of type ReuseBlock.
            Assert.True(blocks.IsDefault);
            Assert.Equal(FolderType.ReuseBlock, blocks.FolderType);
            var block = Assert.Single(blocks.ReuseItems);
            Assert.Equal(TreeItemType.ReuseBlock, block.ItemType);
            // M1 comes through the revision link. GetItemRevisionLinks answers the link only for
            // B1, and GetItemRevisionsByGUID then returns revision M1 as the block's model.
            Assert.Equal("M1", Assert.Single(block.ModelList).Name);
            // The flat list holds B1 and S1. The hidden S2 and the model M1 stay out of it.
            Assert.Equal(new[] { "B1", "S1" }, provider.ReuseItems.Select(i => i.Name).OrderBy(n => n));
            // Both states, R and the hidden H, are kept.
            Assert.Equal(2, provider.LifeCycleStates.Count);
        }

        [Fact]
        public void A_failed_request_ends_the_load_with_its_message_and_drops_the_pending_ones()
        {
            // statesFound false makes the lifecycle state request fail with the message No access.
            var provider = Load(false, out var success, out var error);

            Assert.False(success);
            Assert.Equal("No access", error);
            Assert.Empty(provider.ReuseItems);
            // Nothing the provider queued is left behind after the failure.
            Assert.Empty(queued);
        }

        private IReuseItemsProvider Load(bool statesFound, out bool? success, out string error)
        {
            var vault = Vault(statesFound);
            var provider = ReuseItemsDataProviderFactory.CreateServerProvider(vault);
            bool? loaded = null;
            string message = null;
            var calls = 0;
            // calls counts completion callbacks. The assertion below requires exactly one, so a
            // load that reports twice fails the test.
            provider.AsyncRefreshProviderData(false, (p, isSuccess, text) => { calls++; loaded = isSuccess; message = text; });
            // The loop ends when the queue is empty, whether the callbacks ran out or
            // CancelAndClearAll cleared the rest.
            while (callbacks.Count > 0)
            {
                callbacks.Dequeue()();
            }

            Assert.Equal(1, calls);
            success = loaded;
            error = message;
            return provider;
        }

        private IEDMS_Vault Vault(bool statesFound)
        {
            // R is visible, and LifeCycleStateByGUID returns it for any GUID.
            var released = State("R", true);
            // Three revisions: S1 is a released snippet, S2 a snippet in the hidden state H, and
            // B1 of the Block type. All sit in fM except B1, which is in fB.
            var items = List(Item(Revision("S1", Snippet, "fM", "R")), Item(Revision("S2", Snippet, "fM", "H")), Item(Revision("B1", Block, "fB", "R")));
            // The link's GUID strings are used as given. The link ties parent revision B1 to child
            // revision M1.
            var link = Fake<IULB_ItemRevisionLink>("GetLinkTypeGUID", "2A6EB4FA-9718-4A62-A5A4-F702D81C8B14", "GetParentItemRevisionGUID", "B1", "GetChildItemRevisionGUID", "M1");
            // fM has an empty parent and becomes the single root, and fB names fM as its parent.
            var folders = new[]
            {
                Folder("fM", string.Empty, "Managed Content", "0"),
                Folder("fB", "fM", "Design Reuse Blocks", "96FDF5E0-D463-4C5C-916B-C2EC23EE8BF5"),
            };
            // The result list keeps requests in queued. Remove matches by reference, so two
            // results that look alike stay distinct.
            var results = Fake<IEDM_AsyncResultList>(
                "Add", Call(a => { queued.Add(a[0]); return null; }),
                "Remove", Call(a => { queued.RemoveAll(r => ReferenceEquals(r, a[0])); return null; }),
                "GetResultCount", Call(a => queued.Count),
                "CancelAndClearAll", Call(a => { queued.Clear(); callbacks.Clear(); return null; }));
            // Fake throws NotSupportedException for any member not named here, so a vault call the
            // provider makes that this vault lacks fails the test.
            return Fake<IEDMS_Vault>(
                "CreateAsyncResultList", results, "IsFeatureSupported", true, "GetVaultGUID", "V", "GetHRID", "Workspace",
                "GetUserDetails", Fake<IEDMS_UserDetails>("IsSuffixedFeatureAllowed", true),
                "LifeCycleStateByGUID", released,
                "GetItemsByContentTypes", Request<IULB_ItemsResult>(2, a => Ok<IULB_ItemsResult>("GetItems", items)),
                "GetLifeCycleStatesByGUID", Request<IULB_LifeCycleStatesResult>(2, a => statesFound
                    ? Ok<IULB_LifeCycleStatesResult>("GetLifeCycleStates", List(released, State("H", false)))
                    : Fake<IULB_LifeCycleStatesResult>("GetResult", Fake<IEDM_Result>("GetSuccess", false, "GetMessage", "No access"))),
                "GetItemRevisionLinks", Request<IULB_ItemRevisionLinksResult>(2, a => Ok<IULB_ItemRevisionLinksResult>("GetItemRevisionLinks", (string)a[0] == "B1" ? List(link) : List())),
                "GetItemRevisionsByGUID", Request<IULB_ItemRevisionsResult>(2, a => Ok<IULB_ItemRevisionsResult>("GetItemRevisions", List(Revision("M1", Snippet, "fM", "R")))),
                "GetFoldersByGUID", Request<IULB_FoldersResult>(4, a => Ok<IULB_FoldersResult>("GetFolders",
                    List(folders.Where(f => ((string)a[0]).Split('|').Contains(f.GetGUID())).ToArray<object>()))));
        }

        /// <summary>A vault request: its result, whose callback (argument at the index) runs once the loader has queued it.</summary>
        private Func<object[], object> Request<T>(int callbackIndex, Func<object[], T> result) => a =>
        {
            // The result is built and returned synchronously and only HandleResult is deferred, so
            // the provider has registered the request before its callback runs.
            var value = result(a);
            callbacks.Enqueue(() => ((IEDM_AsyncCallback)a[callbackIndex]).HandleResult((IEDM_AsyncResult)value));
            return value;
        };

        /// <summary>
        /// A successful result that returns the list under the given member name.
        /// </summary>
        private static T Ok<T>(string listMember, IInterfaceList list) where T : class =>
            Fake<T>("GetResult", Fake<IEDM_Result>("GetSuccess", true), listMember, list);

        private IULB_Item Item(IULB_ItemRevision revision) => Fake<IULB_Item>("GetGUID", "I" + revision.GetGUID(), "GetRevisions", List(revision));

        /// <summary>
        /// Each revision uses its GUID as its HRID and name. IsSnippet is true only for the Snippet
        /// content type. The release date 2.0 and the created date 1.0 are the returned date
        /// values.
        /// </summary>
        private static IULB_ItemRevision Revision(string guid, string contentType, string folder, string state) => Fake<IULB_ItemRevision>(
            "GetGUID", guid, "GetItemGUID", "I" + guid, "GetHRID", guid, "GetName", guid, "GetDescription", string.Empty, "GetComment", string.Empty,
            "GetRevisionId", "1", "GetContentTypeGUID", contentType, "GetFolderGUID", folder, "GetLifeCycleStateGUID", state,
            "GetReleaseDate", 2.0, "GetCreatedDate", 1.0, "GetParameterCount", 0, "IsSnippet", contentType == Snippet, "IsManagedSheet", false);

        private static IULB_LifeCycleState State(string guid, bool visible) => Fake<IULB_LifeCycleState>(
            "GetGUID", guid, "GetHRID", guid, "GetTextColor", "0", "GetIsVisible", visible, "GetIsInitialState", false);

        /// <summary>
        /// Folders carry an HRID as their name and a folder type GUID. The other fields are empty
        /// strings or 1.0.
        /// </summary>
        private static IULB_Folder Folder(string guid, string parent, string name, string type) => Fake<IULB_Folder>(
            "GetGUID", guid, "GetParentFolderGUID", parent, "GetHRID", name, "GetDescription", string.Empty, "GetFolderTypeGUID", type,
            "GetCreatedByName", string.Empty, "GetCreatedDate", 1.0, "GetLastModifiedByName", string.Empty, "GetLastModifiedDate", 1.0);

        /// <summary>
        /// Registers the new list with its items so the adapter made by the helper factory can
        /// answer for it.
        /// </summary>
        private IInterfaceList List(params object[] items)
        {
            var list = Fake<IInterfaceList>();
            lists.Add(Tuple.Create((object)list, items));
            return list;
        }

        /// <summary>
        /// Gives a lambda the Func&lt;object[], object&gt; type. Fake then calls it with each
        /// call's arguments instead of returning it as a plain value.
        /// </summary>
        private static Func<object[], object> Call(Func<object[], object> answer) => answer;

        /// <summary>A host object answering each named member with the value (or function) after it.</summary>
        private static T Fake<T>(params object[] answers) where T : class
        {
            // Answers alternate between a member name and its value. A later entry with the same
            // name replaces the earlier one, and an odd-length array throws on answers[i + 1].
            var map = new Dictionary<string, object>();
            for (var i = 0; i < answers.Length; i += 2)
            {
                map[(string)answers[i]] = answers[i + 1];
            }

            // A Func<object[], object> value is called with the arguments, and any other value is
            // returned as is. A member with no entry throws NotSupportedException carrying its
            // name.
            return HostFake<T>.Of((m, a) => map.TryGetValue(m, out var v) ? (v is Func<object[], object> f ? f(a) : v) : throw new NotSupportedException(m));
        }
    }
}
