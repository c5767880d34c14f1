/*
 * Checks the repository service against an in-process StandInServer, with the service composed
 * through MEF from the single RepositoryService type. xUnit builds a new instance for every test,
 * so each test gets its own started server, temporary store, repository and connection. The
 * constructor must start the server before the connection reads its address and session. Designs
 * enter only through Push, and the tests then read revisions, issues, change applications and
 * component ids back through the same service. Dispose stops the server.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ComponentSyncServer;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Repository;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic
{
    /// <summary>
    /// The designer's repository (007), composed as the designer composes it, over the server
    /// stand-in's collaboration service: pushes, revisions, the last good revision, change
    /// applications and company component ids.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        private const string Project = "PRJ-1";
        /// <summary>
        /// The store directory gets a new GUID per instance, so one test's revisions and issues
        /// never appear in another test.
        /// </summary>
        private readonly StandInServer server = new StandInServer(0, Path.Combine(Path.GetTempPath(), "repository-" + Guid.NewGuid().ToString("N")));
        private readonly IRepositoryService repository;
        private readonly ServerConnectionData connection;

        public RepositoryTests()
        {
            server.Start();
            var part = typeof(Melnotro.Designer.Mechatronic.MelnotroMD5).Assembly;
            // The type is looked up by full name with throwOnError set, so a renamed or moved
            // RepositoryService fails the constructor instead of leaving an empty catalog.
            // GetExportedValue throws unless exactly one IRepositoryService export is found.
            repository = new CompositionContainer(new TypeCatalog(part.GetType("Melnotro.Designer.Mechatronic.Services.RepositoryService", true)))
                .GetExportedValue<IRepositoryService>();
            // The connection is a mutable field. Its session id is the server's own, so requests
            // are accepted, and the last-good-revision test swaps it afterwards to get an
            // Unauthorized status.
            connection = new ServerConnectionData { CollaborationServiceUrl = server.Address + StandInServer.CollaborationPath, VaultSessionID = server.SessionId };
        }

        public void Dispose() => server.Dispose();

        private string Push(RepositoryDomain domain, string design, string comment = "")
        {
            // Single throws unless the push yields exactly one notification. The design text goes
            // up as UTF-8 bytes, and the notification's Data is JSON whose ID field is the new
            // revision id.
            var notification = repository.PushDesign(connection, Project, domain, comment, new MemoryStream(Encoding.UTF8.GetBytes(design))).Single();
            Assert.Equal(Project, notification.ChannelName);
            return (string)JObject.Parse(notification.Data)["ID"];
        }

        [Fact]
        public void PushedDesignsAreTheProjectsRevisionsNewestFirstPerDomainAndDownloadInTheSession()
        {
            Push(RepositoryDomain.Ecad, "<first/>");
            Push(RepositoryDomain.Mcad, "<mcad/>");
            var second = Push(RepositoryDomain.Ecad, "<second/>", "moved J1");
            var project = new ProjectData { ID = Project };

            // A null domain counts every push in the project, so the two Ecad pushes and the one
            // Mcad push give 3. The next line uses the overload taking the project id as a string.
            Assert.Equal(3, repository.GetRevisionCount(connection, project, null));
            Assert.Equal(2, repository.GetRevisionCount(connection, Project, RepositoryDomain.Ecad));
            // With the flag true the call yields a single revision, and here it is the newest Ecad
            // push, carrying that push's comment.
            var latest = repository.GetRevisions(connection, project, RepositoryDomain.Ecad, true).Single();
            Assert.Equal(second, latest.ID);
            Assert.Equal("moved J1", latest.Comment);
            Assert.Equal(RepositoryDomain.Ecad, latest.Domain);
            // Newest first across domains the list is second Ecad, Mcad, first Ecad. The expected
            // Mcad then Ecad is that list with one entry skipped and two taken.
            Assert.Equal(new[] { "Mcad", "Ecad" }, repository.GetRevisions(connection, project, null, 1, 2).Select(r => r.Domain.ToString()));

            // The design as the user actions download it.
            using (var client = new WebClient())
            {
                // The download is sent with the same session id in a SessionID header that the
                // repository calls use.
                client.Headers.Add("SessionID", connection.VaultSessionID);
                Assert.Equal("<second/>", client.DownloadString(latest.DesignUrl));
            }
            // A project with no revisions gives null while the status stays OK, so an empty
            // project is not reported as an error.
            Assert.Null(repository.GetLastRevision(connection, "PRJ-2", null, out var status));
            Assert.Equal(HttpStatusCode.OK, status);
        }

        [Fact]
        public void TheLastGoodRevisionIsTheNewestWithoutAnError()
        {
            // Before any push there is no good revision, and the out value for the newest revision
            // is null as well.
            Assert.Null(repository.GetLastGoodRevision(connection, Project, RepositoryDomain.Ecad, out _, out var none, out _));
            Assert.Null(none);

            var first = Push(RepositoryDomain.Ecad, "<first/>");
            var second = Push(RepositoryDomain.Ecad, "<second/>");
            // A Warning leaves a revision good, while an Error excludes it. The newer revision
            // fails, so the first one is the last good one, and only the error comes back as an
            // issue.
            server.AddCollaborationIssue(Project, first, "Warning", "a hole on the outline");
            server.AddCollaborationIssue(Project, second, "Error", "the outline is open");

            var good = repository.GetLastGoodRevision(connection, Project, RepositoryDomain.Ecad, out var issues, out var last, out var status);
            Assert.Equal(first, good.ID);
            Assert.Equal(second, last.ID);
            Assert.Equal("the outline is open", issues.Single().Message);
            Assert.Equal(HttpStatusCode.OK, status);

            // A session the service does not know gets no revision.
            connection.VaultSessionID = "other";
            Assert.Null(repository.GetLastGoodRevision(connection, Project, RepositoryDomain.Ecad, out _, out _, out status));
            Assert.Equal(HttpStatusCode.Unauthorized, status);
        }

        [Fact]
        public void AppliedChangesAreKeptPerRevisionWithTheirItems()
        {
            var revision = Push(RepositoryDomain.Mcad, "<mcad/>");
            // CollaborationGuid ties the change application to the pushed revision, and the
            // returned id is the one that later listing reports.
            var id = repository.PutApplyChanges(connection, new ProjectData { ID = Project }, new ChangeApplication { CollaborationGuid = revision, Comment = "ok" },
                new[] { new ChangeApplicationItem { ChangeType = "Moved", ObjectId = "Component: J1", State = "Applied" } });

            var application = repository.GetChangesApplications(connection, Project, revision).Single();
            Assert.Equal(id, application.ID);
            // The stored user id is the server's session user, even though the request carries no
            // user.
            Assert.Equal(StandInServer.SessionUserGuid, application.UserId);
            Assert.Equal("Component: J1", repository.GetChangeApplicationItems(connection, Project, application).Single().ObjectId);
            // An unknown revision gives an empty list, not null.
            Assert.Empty(repository.GetChangesApplications(connection, Project, "another revision"));
        }

        [Fact]
        public void ComponentTypesWithoutAKnownCompanyIdAreUnresolved()
        {
            // Only CMP-1 is registered with the server, so it is the only company id that can
            // resolve.
            server.AddCollaborationComponent("CMP-1");
            var known = new BoardComponentType { CompanyComponentId = "CMP-1" };
            var unknown = new BoardComponentType { CompanyComponentId = "CMP-9" };
            var without = new BoardComponentType();

            // Both an id the server does not know and a missing id end up in unresolved, in the
            // order they were passed.
            repository.ValidateComponentTypeCCIDs(connection, new[] { known, unknown, without }, null, out var unresolved);

            Assert.Equal(new[] { unknown, without }, unresolved);
        }
    }
}
