/*
 * Looks up a shared project and its repository through WorkspaceService, whose share manager
 * resolves each service's URL on a StandInServer, and checks ProjectTypeMapper's conversions
 * between project kind strings and ProjectType.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ComponentSyncServer;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.X2;
using Melnotro.ProjectDialogs.X2.Mappers;
using Melnotro.Tests.EdpUI;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsX2
{
    /// <summary>
    /// The project dialogs' host side: a shared project's server record and repository looked up
    /// in the tenant's services on the server stand-in, and the project kinds the host names.
    /// </summary>
    public class ProjectDialogsX2Tests
    {
        [Fact]
        public async Task A_shared_projects_record_and_repository_come_from_the_tenants_services()
        {
            using var server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "pdlg-" + Guid.NewGuid().ToString("N")));
            server.Start();
            server.AddProject("P1", "Board", "R1");
            server.AddRepository("R1", "Designs");
            // The second argument names the service: PROJECTS gets the projects path and anything
            // else the version-control path; the answer is a Task because the member is awaited.
            var shareManager = HostFake<IShareManagerProvider>.Of((m, a) =>
                Task.FromResult(server.Address + ((string)a[1] == "PROJECTS" ? "/projects/projects.asmx" : "/vcs/vcs.asmx")));
            var workspace = new WorkspaceService(shareManager);

            var project = await workspace.GetServerProjectByID("T1", "P1", server.SessionId);

            Assert.Equal("R1", project.RepositoryGUID);
            Assert.NotNull(await workspace.GetVCSRepositoryByID("T1", project.RepositoryGUID, server.SessionId));
            // A project the server does not hold yields null rather than an exception.
            Assert.Null(await workspace.GetServerProjectByID("T1", "P2", server.SessionId));
        }

        [Fact]
        public void Project_kinds_map_both_ways_and_unknown_kinds_are_other()
        {
            var mapper = new ProjectTypeMapper();

            // Kind names match in any case; DRAFTSMAN is not a known kind and maps to OtherOrNone.
            Assert.Equal(ProjectType.Harness, mapper.ToEnum("harnessdesign"));
            Assert.Equal(ProjectType.OtherOrNone, mapper.ToEnum("DRAFTSMAN"));
            // Mapping back gives the mapper's own spelling, SystemDesign, not the input's.
            Assert.Equal("SystemDesign", mapper.ToString(mapper.ToEnum("SYSTEMDESIGN")));
            // Multiboard has no kind string and maps to an empty string.
            Assert.Equal(string.Empty, mapper.ToString(ProjectType.Multiboard));
        }
    }
}
