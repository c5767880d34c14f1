/*
 * Builds an Autofac container from ContainerHelper.Register plus HostFake objects that aim the
 * projects service at a StandInServer, then resolves the projects provider and the new-project
 * validator from it. The search test fills the server with three projects before resolving, so the
 * provider's query runs against stored data; the validator tests use no server and pass null.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using ComponentSyncServer;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.SYRINEX;
using Melnotro.ProjectDialogs.X2.Mappers;
using Melnotro.Tests.EdpUI;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsSyrinex
{
    /// <summary>
    /// The project dialogs' server side as its container joins it: the projects the open dialog
    /// lists, found on the server stand-in's projects service, and the rules of a new project's names.
    /// </summary>
    public class ProjectDialogsSyrinexTests
    {
        /// <summary>
        /// Every HostFake answers through one delegate given the member name and its arguments;
        /// server is read only inside those delegates, when a member is called, so building with a
        /// null server does not dereference it.
        /// </summary>
        private static IContainer Container(StandInServer server)
        {
            var builder = new ContainerBuilder();
            ContainerHelper.Register(builder);
            // Property getters arrive under their accessor names, such as get_IsConnected; members
            // not matched here answer null.
            builder.RegisterInstance(HostFake<IActiveConnectionProvider>.Of((m, a) =>
                m == "get_IsConnected" ? true : m == "GetProjectServiceUrl" ? server.Address + "/projects/projects.asmx" : (object)null));
            builder.RegisterInstance(HostFake<ISessionProvider>.Of((m, a) => server.SessionId));
            builder.RegisterInstance(HostFake<IShareManagerProvider>.Of((m, a) => null));
            builder.RegisterType<ProjectTypeMapper>().As<IProjectTypeMapper>();
            return builder.Build();
        }

        [Fact]
        public async Task Projects_are_found_by_any_part_of_their_name_or_description_whatever_its_case()
        {
            // Each run keeps its projects under a folder of its own, named with a fresh GUID.
            using var server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "pdlg-" + Guid.NewGuid().ToString("N")));
            server.Start();
            server.AddProject("P1", "Main Board", "R1");
            server.AddProject("P2", "Harness", "R1", "cable for the BOARD");
            server.AddProject("P3", "Enclosure", "R1");
            using var container = Container(server);
            var provider = container.Resolve<IProjectsProvider>();

            // "board" matches P1 by its name "Main Board" and P2 by its description "cable for the
            // BOARD", whatever the case; P3 has neither.
            var found = await provider.FindProjectsAsync(new FindProjectsArgs { Filter = "board" });
            // A filter of one space still returns all three projects, so TotalCount is 3.
            var all = await provider.FindProjectsAsync(new FindProjectsArgs { Filter = " " });

            Assert.Equal(new[] { "P1", "P2" }, found.Projects.Select(p => p.GUID).OrderBy(g => g));
            Assert.Equal(2, found.TotalCount);
            Assert.Equal("Main Board", found.Projects.Single(p => p.GUID == "P1").NAME);
            Assert.Equal(3, all.TotalCount);
        }

        /// <summary>
        /// "COM7" is refused while "COM7a" passes, so a device word is refused only as the whole
        /// name; "a:b" carries a colon and "Board " ends in a space.
        /// </summary>
        [Theory]
        [InlineData("My Board", true)]
        [InlineData(" con ", false)]
        [InlineData("COM7", false)]
        [InlineData("COM7a", true)]
        [InlineData("a:b", false)]
        [InlineData("Board ", false)]
        public void A_new_projects_name_refuses_device_words_and_path_characters(string name, bool valid)
        {
            using var container = Container(null);
            var validator = container.Resolve<INewProjectValidator>();

            // The result and the error agree: error is null exactly when the name is valid.
            Assert.Equal(valid, validator.ValidateProjectName(name, out var error));
            Assert.Equal(valid, error == null);
        }

        [Fact]
        public void A_repository_folder_starts_with_a_letter_or_digit_and_a_server_folder_with_neither_space_nor_slash()
        {
            using var container = Container(null);
            var validator = container.Resolve<INewProjectValidator>();

            // A backslash inside a repository folder is accepted; a leading underscore is not.
            Assert.True(validator.ValidateRepositoryFolder("Designs_2\\Boards", out _));
            Assert.False(validator.ValidateRepositoryFolder("_Designs", out _));
            Assert.True(validator.ValidateServerFolder("Projects/Boards", out _));
            // A server folder may not start with a slash nor hold an empty segment between two
            // slashes.
            Assert.False(validator.ValidateServerFolder("/Projects", out _));
            Assert.False(validator.ValidateServerFolder("Projects//Boards", out _));
        }
    }
}
