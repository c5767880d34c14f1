using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Tests.EdpUI;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using ProjectHistory;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.ProjectHistoryPlugin
{
    /// <summary>
    /// The project history plug-in (module ProjectHistory): started by the host stand-in; the rules
    /// of its interactor (the history page's address and commands for a project of the connected
    /// server, as licensed; the local changes the page asks for).
    /// </summary>
    public class ProjectHistoryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "projhist-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.ServerManagerField.SetValue(null, null);
            DXP.GlobalVars.Client = null;
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // The module queues its first initialization on the WPF dispatcher, which Mono's lacks
        // (InvokeAsync is not implemented there).
        [Fact]
        public void Plugin_is_started_up_to_the_dispatcher()
        {
            var (code, output) = HostRun.Run(HostRun.CopyPlugin("ProjectHistory.dll", dir), "ProjectHistory:ShowProjectHistory");

            Assert.True(code == 1, output);
            Assert.Contains("could not be loaded: NotImplementedException", output);
        }

        // The history page of a project of the connected server lists the URL commands the page may
        // send back: the compare commands only as the user's licence allows; a project of another
        // server gets no page.
        [Fact]
        public void History_page_of_a_server_project_names_the_licensed_commands()
        {
            var board = Project("P1", "v1", Path.Combine(dir, "Board", "Board.PrjPcb"));
            var other = Project("P2", "V2", Path.Combine(dir, "Other", "Other.PrjPcb"));
            Connect(new[] { board, other }, board, null, null);
            var interactor = new X2Interactor();
            interactor.InitializeData();

            var info = interactor.GetTargetProjectInfo();

            Assert.True(interactor.IsEnabled);
            Assert.Equal("http://127.0.0.1:1/ui/historyframe?id=P1&availableCommands=ProjectHistory:OpenProjectRevision_URL;" +
                         "ProjectHistory:OpenProjectCopy_URL;VersionControl:AddProject_URL;WorkspaceManager:MigrateToA365VCS_URL;" +
                         "WorkspaceManager:CloneProject_URL;ProjectHistory:CompareLocalSCH_URL", info.ProjectHistoryUrl);
            Assert.Equal(Path.Combine(dir, "Board", "Board.PrjPcb"), info.Id);
            var otherInfo = interactor.GetTargetProjectInfo("ObjectKind=Project|DocumentPath=" + Path.Combine(dir, "Other", "Other.PrjPcb"));
            Assert.False(otherInfo.IsConnected);
            Assert.Equal("P2", otherInfo.ManagedProjectGuid);
        }

        // Without the host's web app host module the history page has no browser: it is made,
        // asked to navigate and closed all the same.
        [Fact]
        public void A_history_page_without_the_web_app_host_has_no_browser_and_still_opens_and_closes()
        {
            var board = Project("P1", "V1", Path.Combine(dir, "Board", "Board.PrjPcb"));
            Connect(new[] { board }, board, null, null);
            var interactor = new X2Interactor();
            interactor.InitializeData();

            var page = new BrowserViewModel(interactor.GetTargetProjectInfo(), null, null, null, interactor);
            page.NavigateToProjectHistoryCommand.Execute(null);
            page.Dispose();

            Assert.Null(page.Browser);
        }

        // The page's "GetLocalChangesData" is answered with the project's files under version control
        // that have local changes (an added file as Added before Modified, deleted files once each),
        // relative to the project's folder; unlocked files and files outside the folder are left out.
        [Fact]
        public void Local_changes_list_the_locked_files_of_the_project_folder()
        {
            string folder = Path.Combine(dir, "Board"), project = Path.Combine(folder, "Board.PrjPcb");
            var statuses = new Dictionary<string, TVCSStatusSet>
            {
                [Path.Combine(folder, "New.SchDoc")] = new TVCSStatusSet(TVCSStatus.vcsLocked, TVCSStatus.vcsAdded, TVCSStatus.vcsModified),
                [Path.Combine(folder, "Board.PcbDoc")] = new TVCSStatusSet(TVCSStatus.vcsLocked, TVCSStatus.vcsModified),
                [Path.Combine(folder, "Free.SchDoc")] = new TVCSStatusSet(TVCSStatus.vcsModified),
                [Path.Combine(dir, "Outside.SchDoc")] = new TVCSStatusSet(TVCSStatus.vcsLocked, TVCSStatus.vcsModified),
            };
            var deleted = new Melnotro.Vcs.Common.Classes.VcsFileNames();
            deleted.Add(Path.Combine(folder, "Gone.SchDoc"));
            deleted.Add(Path.Combine(folder, "Board.PcbDoc"));
            var vcsProject = HostFake<IVcsProject>.Of((m, a) => null);
            var board = Project("P1", "V1", project, vcsProject, statuses.Keys.ToArray());
            var vcsManager = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["BackgroundGetStatus"] = a => statuses.TryGetValue((string)a[1], out var s) ? s : new TVCSStatusSet(TVCSStatus.vcsCheckedIn),
                ["GetDeletedFileList"] = a => a[0] == vcsProject ? deleted : null,
            }, typeof(IVcsManager));
            Connect(new[] { board }, board, vcsManager, new[] { "Ada", "Lovelace", "U1", "ada@example.com" });
            var interactor = new X2Interactor();
            interactor.InitializeData();

            string json = Encoding.UTF8.GetString(Convert.FromBase64String(interactor.GetProjectLocalChangesInfo("p1", null, null)));

            Assert.Contains("\"CreatedByDisplayName\": \"Ada Lovelace\"", json);
            var files = System.Text.RegularExpressions.Regex.Matches(json, "\"Path\": \"([^\"]*)\",\\s*\"Status\": \"([^\"]*)\"")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value);
            Assert.Equal(new[] { "New.SchDoc=Added", "Board.PcbDoc=Modified", "Gone.SchDoc=Deleted" }, files);
        }

        private static IDXPProject Project(string guid, string vault, string path, IVcsProject vcsProject = null, string[] documents = null)
        {
            documents = documents ?? new string[0];
            return HostFake<IDXPProject>.Of((m, a) =>
            {
                switch (m)
                {
                    case "DM_ManagedProjectGUID": return guid;
                    case "DM_VaultGUID": return vault;
                    case "DM_ProjectFullPath": return path;
                    case "DM_ProjectFileName": return Path.GetFileName(path);
                    case "DM_GetVCSProject": return vcsProject;
                    case "DM_IsSharedWithMe": case "DM_IsSolution": return false;
                    case "DM_LogicalDocumentCount": return documents.Length;
                    case "DM_LogicalDocuments":
                        string document = documents[(int)a[0]];
                        return HostFake<IDXPDocument>.Of((n, b) => n == "DM_FullPath" ? document : null);
                    default: return null;
                }
            });
        }

        // The host's client with the projects open (one of them focused) and a server connection to
        // vault V1 whose user may see the history and compare schematics only; the VCS manager and
        // the user's name when given.
        private static void Connect(IDXPProject[] projects, IDXPProject focused, IServerModule vcsManager, string[] user)
        {
            var workspace = HostFake<IDXPWorkSpace>.Of((m, a) =>
                m == "DM_FocusedProject" ? focused :
                m == "DM_ProjectCount" ? projects.Length :
                m == "DM_Projects" ? projects[(int)a[0]] :
                m == "DM_GetProjectFromPath" ? projects.FirstOrDefault(p => p.DM_ProjectFullPath() == (string)a[0]) : (object)null);
            var portal = HostFake<IDXPPortal>.Of((m, a) => m == "LoggedIn" ? true : (object)null);
            DXP.GlobalVars.Client = HostFake<IClient>.Of((m, a) =>
                m == "GetDXPWorkspace" ? workspace :
                m == "GetDXPPortal" ? portal :
                m == "GetDocumentKindFromDocumentPath" ? "PCBPROJECT" :
                m == "GetServerModuleByName" && (string)a[0] == "VersionControl" ? vcsManager : (object)null);
            var allowed = new[] { "Melnotro_AFS_Project_History", "Melnotro_AFS_CompareLocalChanges", "Melnotro_AFS_CompareSCH" };
            var details = HostFake<IEDMS_UserDetails>.Of((m, a) => m == "IsSuffixedFeatureAllowed" ? allowed.Contains((string)a[0]) : (object)null);
            var vault = HostFake<IEDMS_Vault>.Of((m, a) =>
                m == "GetVaultGUID" ? "V1" :
                m == "IsFeatureSupported" ? true :
                m == "GetUserDetails" ? details : (object)null);
            var discovery = HostFake<IEDMS_DiscoveryServiceManager>.Of((m, a) => m == "GetServiceURL" ? "http://127.0.0.1:1/ui" : null);
            var userInfo = user == null ? null : HostFake<IEDMS_DXPServerUserInfo>.Of((m, a) =>
                m == "GetFirstName" ? user[0] : m == "GetLastName" ? user[1] : m == "GetGUID" ? user[2] : m == "GetEmail" ? user[3] : null);
            Melnotro.Tests.VersionControlDomainServices.DomainServicesTests.ServerManagerField.SetValue(null, HostFake<IEDMS_DXPServerManager>.Of((m, a) =>
                m == "GetEnterpriseVault" ? vault :
                m == "GetDiscoveryService" ? discovery :
                m == "GetUserInfo" ? userInfo : (object)null));
        }
    }
}
