// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the documents it
// opens new for a plug-in. Schematic documents and libraries are made by the schematic editor's
// server (HostSchServer), which starts with the first (one made from a file without a new name reads that
// file's objects, HostSchDocument); a new PCB document holds a new empty board (the PCB server's); the
// stand-in opens no new document of another kind. A document file is opened by its path (kept open until
// closed; a PCB document's board read by the PCB server; one of a kind a server registers made by that server,
// HostClient.ServerDocuments.cs). A document is shown and closed without a window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        // A kind's default extension, without the dot (its callers join it with one).
        private static readonly Dictionary<String, String> ExtensionsByKind = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            ["PCB"] = "PcbDoc",
            ["SCH"] = "SchDoc",
            ["SCHLIB"] = "SchLib",
            ["PCBPROJECT"] = "PrjPcb",
        };

        private HostSchServer schServer;

        private HostSchServer SchServer => schServer ??= new HostSchServer(() => DotNetTools, output);

        IServerDocument IClient.OpenNewDocument(String argKind, String argFileName, String argNewName, Boolean argReadOnly)
        {
            if (String.Equals(argKind, "PCB", StringComparison.OrdinalIgnoreCase))
            {
                // A new board starts empty: its document is an empty board file of its own until it is
                // named; the PCB server reads the board of the file it is named by.
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".PcbDoc");
                File.WriteAllText(file, "");
                output.WriteLine($"Host: new {argKind} document {argNewName}");
                ((IClient)this).StartServer("PCB");
                return WithBoards(new HostDocument(file));
            }
            if (!String.Equals(argKind, "SCH", StringComparison.OrdinalIgnoreCase) && !String.Equals(argKind, "SCHLIB", StringComparison.OrdinalIgnoreCase))
                return null;
            ((IClient)this).StartServer("SCH");
            // A document made from a file (a sheet in the text its documents are saved as) is named by that file.
            if (String.IsNullOrEmpty(argNewName) && File.Exists(argFileName))
            {
                output.WriteLine($"Host: new {argKind} document from {argFileName}");
                return SchServer.NewDocument(argKind, Path.GetFullPath(argFileName), output, argFileName);
            }
            output.WriteLine($"Host: new {argKind} document {argNewName}");
            return SchServer.NewDocument(argKind, argNewName, output);
        }

        /// <summary>
        /// The open schematic document shown view-only (--view-only): the schematic server puts its view-only
        /// badge over it, which its documents ask of the server's dialogs factory (145); false when it could not.
        /// </summary>
        public Boolean ShowViewOnlyBadge()
        {
            if (Document?.GetKind() != "SCH")
            {
                output.WriteLine("Host: --view-only: no schematic document open");
                return false;
            }
            ((IClient)this).StartServer("SCH");
            try
            {
                var badge = ((SCHInterfaces.ISchematicDialogsFactory)SchServer.Module).CreateViewOnlyIndicatorWidget(Document, () => output.WriteLine("Host: view-only badge clicked"));
                var rect = badge.GetWidgetLocationRect();
                output.WriteLine($"Host: view-only badge over {Document.GetFileName()} ({badge.GetType().Name}) at {rect.Left},{rect.Top},{rect.Right},{rect.Bottom}");
                return true;
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: view-only badge over {Document.GetFileName()} not shown: {Program.Describe(ex)}");
                return false;
            }
        }

        private readonly Dictionary<String, HostDocument> openedDocuments = new Dictionary<String, HostDocument>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The open document (--document) or one opened since, when the path names its file; else null.</summary>
        public HostDocument OpenedDocument(String path)
        {
            var full = Path.GetFullPath(path);
            if (Document != null && String.Equals(Path.GetFullPath(Document.GetFileName()), full, StringComparison.OrdinalIgnoreCase))
                return Document;
            return openedDocuments.TryGetValue(full, out var document) ? document : null;
        }

        private HostDocument WithBoards(HostDocument document)
        {
            if (document != null)
            {
                document.Boards = path => StartPcbServer() ? (PCBInterfaces.IPCB_Board2)pcbServer.BoardByPath(path).Implementation : null;
                document.BoardText = path => PcbBoards.FirstOrDefault(b => String.Equals(b.FileName, Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))?.Text();
            }
            return document;
        }

        /// <summary>An open document, or the document of a project the workspace has open, by its path.</summary>
        IServerDocument IClient.GetDocumentByPath(String argDocumentPath) =>
            (IServerDocument)OpenedDocument(argDocumentPath) ?? Workspace?.DM_GetProjectFromPath(argDocumentPath)?.DM_ServerDocument();

        /// <summary>Opens the file as a document (shown or not, there is no window); null when there is no such file.</summary>
        IServerDocument IClient.OpenDocumentShowOrHide(String argKind, String argFileName, Boolean argShow)
        {
            // A kind a server registers is that server's document.
            if (IsServerKind(argKind) && File.Exists(argFileName))
                return OpenServerDocument(argKind, Path.GetFullPath(argFileName), argShow);
            var document = OpenedDocument(argFileName);
            if (document == null && File.Exists(argFileName))
            {
                document = WithBoards(new HostDocument(argFileName));
                openedDocuments[document.GetFileName()] = document;
                output.WriteLine($"Host: opened {argKind} document {document.GetFileName()}");
                // The host loads a document's editor server with it.
                ((IClient)this).StartServer(document.GetKind());
            }
            return document;
        }

        /// <summary>Opens the file as a document and shows it (there is no window); null when there is no such file.</summary>
        IServerDocument IClient.OpenDocument(String argKind, String argFileName) => ((IClient)this).OpenDocumentShowOrHide(argKind, argFileName, true);

        Boolean IClient.IsDocumentOpen(String argDocumentPath) => OpenedDocument(argDocumentPath) != null;

        String IClient.GetDocumentKindFromDocumentPath(String argDocumentPath) => HostDocument.KindOf(argDocumentPath);

        /// <summary>There is no window: the document's view becomes the current one.</summary>
        void IClient.ShowDocument(IServerDocument argDocument)
        {
            if (ViewOf(argDocument) is { } view)
                CurrentView = view;
        }

        void IClient.CloseDocument(IServerDocument argDocument)
        {
            if (argDocument != null && ReferenceEquals(currentView?.GetOwnerDocument(), argDocument))
                CurrentView = null;
            if (argDocument != null && openedDocuments.Remove(argDocument.GetFileName()))
                output.WriteLine($"Host: closed document {argDocument.GetFileName()}");
        }

        String IClient.GetDefaultExtensionForDocumentKind(String argKind) => ExtensionsByKind.TryGetValue(argKind, out var extension) ? extension : String.Empty;
    }
}
