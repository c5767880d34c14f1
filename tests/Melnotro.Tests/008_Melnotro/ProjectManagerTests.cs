/*
 * Drives the project manager service with the host's document notifications and records every
 * platform call, preview cancellation and event it raises in one ordered list, so each test can
 * assert the exact sequence. Compose builds the service in a MEF container. Its other imports, and
 * the global client it reads the workspace and current view from, answer from dictionaries keyed
 * by member name. Document registers a board or sheet together with its project, and Notification
 * wraps a type, a code and optionally that document. The workspace and view answers read the
 * focused and currentViewDocument fields when they are called, so a test can change them after
 * composing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.System;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Xunit;
using IServerConnectionService = Melnotro.Melmedex.Collaboration.Common.IServerConnectionService;

namespace Melnotro.Tests.MelmedexCollaborationPanel
{
    /// <summary>
    /// The panel's project manager (008) composed as the module composes it, following the host's
    /// document notifications: the project behind the active board is the panel's project.
    /// </summary>
    public class ProjectManagerTests : IDisposable
    {
        private readonly List<string> events = new List<string>();
        private readonly Dictionary<string, IServerDocument> documents = new Dictionary<string, IServerDocument>();
        /// <summary>
        /// The document that GetCurrentView reports as its view's owner; while this is null,
        /// GetCurrentView returns null.
        /// </summary>
        private IServerDocument currentViewDocument;
        /// <summary>
        /// What the workspace answers as its focused document; null means there is none.
        /// </summary>
        private IDXPDocument focused;

        /// <summary>
        /// Compose sets the client as a static global, and clearing it after each test keeps it
        /// from leaking into later tests.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        private static T Fake<T>(Dictionary<string, Func<object[], object>> answers = null, params Type[] more) =>
            HostObject.Of<T>(answers ?? new Dictionary<string, Func<object[], object>>(), more);

        /// <summary>A document of the workspace, in the project of that GUID and path.</summary>
        private IServerDocument Document(string fileName, string kind, string projectGuid, string projectPath)
        {
            // Answers only GetKind and GetFileName; the kind is the plain text the test passes,
            // such as "PCB" or "SCH".
            var document = Fake<IServerDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["GetKind"] = a => kind,
                ["GetFileName"] = a => fileName,
            });
            documents[fileName] = document;
            // The project also implements RT_Workspace.IProject and is reached only through the
            // workspace's DM_GetDocumentFromPath.
            var project = Fake<IDXPProject>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_ManagedProjectGUID"] = a => projectGuid,
                ["DM_ProjectFullPath"] = a => projectPath,
            }, typeof(RT_Workspace.IProject));
            // Keyed by file name because DM_GetDocumentFromPath indexes this map with its first
            // argument; a path never registered here throws KeyNotFoundException.
            projects[fileName] = project;
            return document;
        }

        private readonly Dictionary<string, IDXPProject> projects = new Dictionary<string, IDXPProject>();

        /// <summary>
        /// The code is passed through unchanged. Without a document, GetNotificationData returns
        /// null, which is how the form notification at the end carries no document.
        /// </summary>
        private static INotification Notification(string type, int code, IServerDocument document = null) =>
            Fake<INotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetNotificationType"] = a => type,
                ["GetNotificationCode"] = a => code,
                ["GetNotificationData"] = a => document == null ? null
                    : Fake<IDataForDocumentNotification>(new Dictionary<string, Func<object[], object>> { ["GetServerDocument"] = b => document }),
            }, typeof(ITypedNotification));

        private IProjectManagerService Compose()
        {
            // Each DM_GetDocumentFromPath call builds a new document whose DM_Project is looked up
            // in projects at that moment.
            var workspace = Fake<IDXPWorkSpace>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_GetDocumentFromPath"] = a => Fake<IDXPDocument>(new Dictionary<string, Func<object[], object>>
                {
                    ["DM_Project"] = b => projects[(string)a[0]],
                }),
                ["DM_FocusedDocument"] = a => focused,
            });
            // Set before composition so the service finds the client whenever it asks.
            // GetCurrentView yields null or a view owned by currentViewDocument, read at call
            // time.
            DXP.GlobalVars.Client = Fake<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetDXPWorkspace"] = a => workspace,
                ["GetCurrentView"] = a => currentViewDocument == null ? null
                    : Fake<IServerDocumentView>(new Dictionary<string, Func<object[], object>> { ["GetOwnerDocument"] = b => currentViewDocument }),
            });

            // The catalog holds only ProjectManagerService; the parts it imports come from the
            // exported values below.
            var container = new CompositionContainer(new TypeCatalog(typeof(ProjectManagerService)));
            // Logs its first argument, which the expected log shows to be the document's file
            // name.
            container.ComposeExportedValue(Fake<IPlatformProjectService>(new Dictionary<string, Func<object[], object>>
            {
                ["SetCurrentDocument"] = a => { events.Add("platform " + a[0]); return null; },
            }));
            container.ComposeExportedValue(Fake<IServerConnectionService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_IsLoggedIn"] = a => true,
            }));
            container.ComposeExportedValue(Fake<IChangeIndicationService>(new Dictionary<string, Func<object[], object>>
            {
                ["CancelAllChangePreviews"] = a => { events.Add("previews cancelled"); return null; },
            }));
            container.ComposeExportedValue(Fake<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
            }));
            container.ComposeExportedValue(Fake<ICollaborationCommandsService>());
            var service = container.GetExportedValue<IProjectManagerService>();
            // Handlers are attached after composition, so nothing raised while composing is
            // logged; a null ProjectGuid is logged as "none".
            service.ProjectChanged += (s, e) => events.Add("project " + (e.ProjectGuid ?? "none"));
            // Logs the service's CurrentDocumentName at the moment of the event, not anything from
            // the event args.
            service.ActiveDocumentChanged += (s, e) => events.Add("document " + service.CurrentDocumentName);
            return service;
        }

        [Fact]
        public void TheProjectFollowsTheActivatedBoardsAndIsClearedWhenTheLastOneCloses()
        {
            var service = Compose();
            var main = Document(@"C:\P1\Main.PcbDoc", "PCB", "guid-1", @"C:\P1\P1.PrjPcb");
            // Same project as main in GUID and path except for letter case; the expected log has
            // no second "project" entry for it.
            var power = Document(@"C:\P1\Power.PcbDoc", "PCB", "GUID-1", @"c:\p1\p1.prjpcb");
            var sheet = Document(@"C:\P1\Sheet.SchDoc", "SCH", "guid-1", @"C:\P1\P1.PrjPcb");
            var other = Document(@"C:\P2\Other.PcbDoc", "PCB", "guid-2", @"C:\P2\P2.PrjPcb");

            service.ProcessNotification(Notification("melnotro.dxp.document", 3, main));
            // Another board of the same project (its GUID and path in other cases): the document
            // changes, the project does not; a schematic changes nothing.
            service.ProcessNotification(Notification("melnotro.dxp.document", 40, power));
            service.ProcessNotification(Notification("melnotro.dxp.document", 42, sheet));
            // Activating main gives the project event before the platform call and the document
            // event; power adds only those last two, and the sheet adds nothing.
            Assert.Equal(new[]
            {
                "project guid-1", @"platform C:\P1\Main.PcbDoc", @"document C:\P1\Main.PcbDoc",
                @"platform C:\P1\Power.PcbDoc", @"document C:\P1\Power.PcbDoc",
            }, events);
            // The project's info is the latest board's.
            Assert.Equal(@"c:\p1\p1.prjpcb", service.CurrentProjectFullPath);
            Assert.True(service.CurrentProjectIsManaged);
            Assert.Equal("PCB", service.CurrentDocumentKind);

            service.ProcessNotification(Notification("melnotro.dxp.document", 3, other));
            Assert.Equal("guid-2", service.CurrentProjectGuid);

            // The board closes while the workspace still has a focused document: the project
            // stays; with nothing focused and no view left it goes, and the next activated board
            // brings one again.
            events.Clear();
            // Any non-null document will do: the workspace then reports something focused.
            focused = Fake<IDXPDocument>();
            service.ProcessNotification(Notification("melnotro.dxp.document", 19, other));
            Assert.Equal("guid-2", service.CurrentProjectGuid);
            focused = null;
            service.ProcessNotification(Notification("melnotro.dxp.document", 19, other));
            Assert.Null(service.CurrentProjectGuid);
            // The view's owner is read when the form notification arrives, since that notification
            // carries no document of its own.
            currentViewDocument = main;
            service.ProcessNotification(Notification("melnotro.dxp.documentform", 0));
            // Each close cancels change previews first, even the close that keeps the project. The
            // second close then raises ProjectChanged with a null GUID, and the form notification
            // brings guid-1 back with main.
            Assert.Equal(new[]
            {
                "previews cancelled", "previews cancelled", "project none",
                "project guid-1", @"platform C:\P1\Main.PcbDoc", @"document C:\P1\Main.PcbDoc",
            }, events);
        }
    }
}
