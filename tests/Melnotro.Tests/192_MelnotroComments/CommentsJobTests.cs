extern alias commentsmodule;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using ComponentSyncServer;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.ServiceDiscoveryProxy;
using Melnotro.Tests.GalroZo;
using Rt_EDMS;
using Xunit;
using CommentsServerModule = commentsmodule::Melnotro.Comments.ServerModule.CommentsServerModule;
using ProjectInfo = commentsmodule::Melnotro.Comments.ServerModule.ProjectInfo;

namespace Melnotro.Tests.CommentsModule
{
    /// <summary>
    /// The comments job against the server stand-in: the module started by its plug-in factory with
    /// the host stand-in's client, the design server signed in at the stand-in (its discovery names
    /// COMMENTS and PROJECTS), a thread placed on a document of a managed project and posted as the
    /// create dialog posts it, through the module's comment provider of that project.
    /// </summary>
    public class CommentsJobTests : IDisposable
    {
        private const string ProjectGuid = "5E1F0000-0000-4000-8000-0000000000B1";
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "cmtjob-" + Guid.NewGuid().ToString("N")));
        private string session;

        public CommentsJobTests()
        {
            // The host's workspace as the module first finds it: none loaded (another test may have left one).
            typeof(EDP.GlobalVars).GetField("workspace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            server.Start();
            server.AddProject(ProjectGuid, "Board", "repo-1");
            var discoveryUrl = server.Address + "/servicediscovery/servicediscovery.asmx";
            session = new ServiceDiscoverySoapClient(new BasicHttpBinding(), new EndpointAddress(discoveryUrl))
                .Login(StandInServer.UserName, StandInServer.Password, false, DiscoveryLoginOptions.None, "Melnotro").UserInfo.SessionId;
            var discovery = HostObject.Of<IEDMS_DiscoveryServiceManager>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServiceURL"] = a => new DiscoveryServiceClient(discoveryUrl).GetServicesEndPoints((string)a[0]).FirstOrDefault(e => e.ServiceKind == (string)a[0])?.ServiceUrl,
            });
            var vault = HostObject.Of<IEDMS_Vault>(new Dictionary<string, Func<object[], object>> { ["GetVaultGUID"] = a => server.VaultGuid });
            DXP.Edms.DxpServerManager = HostObject.Of<IEDMS_DXPServerManager>(new Dictionary<string, Func<object[], object>>
            {
                ["IsConnected"] = a => true,
                ["GetSessionID"] = a => session,
                ["GetDiscoveryService"] = a => discovery,
                ["GetEnterpriseVault"] = a => vault,
                ["RegisterTextMessageHandler"] = a => null,
                ["UnRegisterTextMessageHandler"] = a => null,
            });
        }

        public void Dispose()
        {
            DXP.Edms.DxpServerManager = null;
            DXP.GlobalVars.Client = null;
            server.Dispose();
        }

        private static IProjectCommentServiceInternal StartModuleProvider()
        {
            var client = new global::Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            DXP.GlobalVars.Client = client;
            var module = (CommentsServerModule)new commentsmodule::CSharpPlugin.PluginFactory().InvokePluginFactory(client);
            Assert.True(client.RegisterModule(module, out _));
            return module.Resolve<ICommentServiceInternal>().GetProvider(ProjectInfo.PcbProject(ProjectGuid, DXP.Edms.DxpServerManager.GetEnterpriseVault().GetVaultGUID(), false, false));
        }

        private static CommentThread NewThread(IProjectCommentServiceInternal provider, string text)
        {
            var thread = CommentThreadGraphical.CreateNew(provider.IsNativeAnnotationAPI);
            thread.Document = new DocumentIdentity("DOC-1", "Board.PcbDoc", "PCB");
            thread.SetTextContent(text);
            return thread;
        }

        // Off the test's thread: the module's panel made it a Windows Forms one, whose context no loop pumps.
        private static Exception Stop(Func<Task> call) => Assert.ThrowsAny<Exception>(() => Task.Run(call).GetAwaiter().GetResult());

        [Fact]
        public void A_thread_posted_on_a_document_is_stored_on_the_server_then_the_module_stops_at_the_native_workspace_and_its_load_at_WPF()
        {
            var provider = StartModuleProvider();

            // The server answers the new thread; the provider then asks whether it relates to the
            // project's documents, which it reads from the host's native workspace library.
            var stop = Stop(() => provider.CreateCommentThreadAsync(NewThread(provider, "Clearance too small")));
            Assert.IsType<EntryPointNotFoundException>(stop);
            Assert.Contains(stop.StackTrace.Split('\n'), line => line.Contains("EDP.GlobalVars.get_EDPWorkspace"));

            var stored = Assert.Single(server.GetCommentThreads(ProjectGuid));
            Assert.Equal(1, (int)stored["ThreadNumber"]);
            Assert.Equal(StandInServer.SessionUserGuid, (string)stored["CreatedBy"]);
            Assert.Equal("Board.PcbDoc", (string)stored["Properties"]["DocumentName"]);
            Assert.Equal("PCB", (string)stored["Properties"]["DocumentType"]);
            Assert.Contains("DocumentUniqueID=DOC-1", (string)stored["Data"]);
            Assert.Equal("Clearance too small", (string)Assert.Single(stored["Comments"])["Text"]);

            // Reading the project's threads back: the load hands its result to WPF's dispatcher,
            // which Mono lacks, so neither the panel nor 028's export gets the thread here.
            var load = Stop(() => provider.GetCommentThreadsAsync(new[] { new DocumentIdentity("DOC-1", "Board.PcbDoc", "PCB") }).AsTask());
            Assert.Contains("PresentationFramework", Assert.IsType<FileNotFoundException>(load).FileName);
            Assert.Empty(provider.GetLoadedCommentThreads());
        }

        [Fact]
        public void A_post_the_server_refuses_fails_with_its_answer_and_stores_nothing()
        {
            var provider = StartModuleProvider();
            session = "expired";

            // The refusal is no expired session in the service's words ("access denied!"), so the
            // error guard hands it on.
            var refusal = Stop(() => provider.CreateCommentThreadAsync(NewThread(provider, "Silkscreen")));

            Assert.Contains("Invalid session", Assert.IsType<FaultException>(refusal).Message);
            Assert.Empty(server.GetCommentThreads(ProjectGuid));
        }

        [Fact]
        public void A_drawing_item_added_to_a_new_markup_thread_is_listed_once()
        {
            var client = new global::Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            DXP.GlobalVars.Client = client;
            var module = (CommentsServerModule)new commentsmodule::CSharpPlugin.PluginFactory().InvokePluginFactory(client);
            var thread = module.Resolve<Rt_Comments.Interfaces.ICommentService>().CreateCommentThreadGraphical();

            thread.AddDrawingItem(thread.CreateDrawingItem(Rt_Comments.Interfaces.TDrawingItemType.ditPolyline));

            Assert.Equal(1, thread.GetDrawingItemCount());
        }
    }
}
