// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the documents it
// opens new for a plug-in. Schematic documents and libraries are made by the schematic editor's
// server (HostSchServer), which starts with the first; the stand-in opens no new document of another
// kind. A document is shown and closed without a window.
using System;
using System.Collections.Generic;
using System.IO;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        private static readonly Dictionary<String, String> ExtensionsByKind = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            ["PCB"] = ".PcbDoc",
            ["SCH"] = ".SchDoc",
            ["SCHLIB"] = ".SchLib",
            ["PCBPROJECT"] = ".PrjPcb",
        };

        private HostSchServer schServer;

        private HostSchServer SchServer => schServer ??= new HostSchServer();

        IServerDocument IClient.OpenNewDocument(String argKind, String argFileName, String argNewName, Boolean argReadOnly)
        {
            if (!String.Equals(argKind, "SCH", StringComparison.OrdinalIgnoreCase) && !String.Equals(argKind, "SCHLIB", StringComparison.OrdinalIgnoreCase))
                return null;
            ((IClient)this).StartServer("SCH");
            output.WriteLine($"Host: new {argKind} document {argNewName}");
            return SchServer.NewDocument(argKind, argNewName, output);
        }

        /// <summary>The open document (--document) when the path names its file; else none is open there.</summary>
        IServerDocument IClient.GetDocumentByPath(String argDocumentPath) =>
            Document != null && String.Equals(Path.GetFullPath(Document.GetFileName()), Path.GetFullPath(argDocumentPath), StringComparison.OrdinalIgnoreCase)
                ? Document
                : null;

        void IClient.ShowDocument(IServerDocument argDocument)
        {
        }

        void IClient.CloseDocument(IServerDocument argDocument)
        {
        }

        String IClient.GetDefaultExtensionForDocumentKind(String argKind) => ExtensionsByKind.TryGetValue(argKind, out var extension) ? extension : String.Empty;
    }
}
