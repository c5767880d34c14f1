// Stands in for the native host program's client (RT_ClientServerInterface.IClient): the documents of the
// kinds its servers register, and the current view. The host reads which server opens which kind, and the
// files of a kind, from the servers' installation files, which the tree does not hold: the kinds of the
// tree's plug-in servers are listed here as their code names them. A document of such a kind is made by its
// server's document factory (DXP.ServerModule's CreateDocumentImpl; the server started when it is not yet)
// and loaded (DoFileLoad: a new one has no file yet), and its view is made current. A document whose file
// is named after its source file (a board's constraints, "Board.PcbDoc.CstrPcbDoc") is made for the source
// file, which is opened (hidden) first. The current view is the open document's (--document) until a document is shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        private static readonly (String Kind, String Server, String Extension, Boolean OfSource)[] ServerKinds =
        {
            ("BOM", "ActiveBOM", ".BomDoc", false),
            ("CMPT", "CMPTEditor", ".CMPT", false),
            ("CmpSync", "ComponentSync", ".CmpSync", false),
            ("PrtSync", "ComponentSync", ".PrtSync", false),
            ("CstrPCB", "ConstraintsManager2", ".CstrPcbDoc", true),
            ("CstrSCH", "ConstraintsManager2", ".CstrSchDoc", true),
            ("Engagement", "Engagement", null, false),
            ("LsmDoc", "LayerStackManager", null, false),
            ("LsmDocX", "LayerStackManager", null, false),
            ("PDNAKeysight", "PDNAnalyzerKeysight", null, false),
            ("ProjectHistory", "ProjectHistory", null, false),
            ("SdDoc", "SystemDesigner", null, false),
            ("SIAKeysight", "SIAnalyzerKeysight", null, false),
            ("SIMDATA", "SimView", ".sdf", false),
        };

        private IServerDocumentView currentView;

        /// <summary>The view commands run in: the last document shown, else the open document (--document).</summary>
        public IServerDocumentView CurrentView
        {
            get => currentView ?? Document;
            set => currentView = value;
        }

        /// <summary>A document's view, when it has one: its first, or itself.</summary>
        private static IServerDocumentView ViewOf(IServerDocument document) =>
            document as IServerDocumentView ?? (document is DXP.ServerDocument server && server.GetCount() > 0 ? server.GetView(0) : null);

        private static Boolean IsServerKind(String kind) => ServerKinds.Any(k => String.Equals(k.Kind, kind, StringComparison.OrdinalIgnoreCase));

        private static (String Kind, String Server, String Extension, Boolean OfSource) ServerKindOfFile(String file) =>
            ServerKinds.FirstOrDefault(k => k.Extension != null && file.EndsWith(k.Extension, StringComparison.OrdinalIgnoreCase));

        private String serverDocumentFile;

        /// <summary>Whether the file to open (--document) is of a kind a server registers: then it is opened
        /// once the plug-ins are loaded (OpenDocumentInItsServer).</summary>
        public Boolean OpensInItsServer(String file)
        {
            serverDocumentFile = ServerKindOfFile(file).Kind == null ? null : file;
            return serverDocumentFile != null;
        }

        /// <summary>The file to open of a kind a server registers opened by that server, once (with <paramref name="registered"/>
        /// only when its server's module is registered); false (reported) when it could not be.</summary>
        public Boolean OpenDocumentInItsServer(Boolean registered = false)
        {
            var file = serverDocumentFile;
            if (file == null || registered && !modules.ContainsKey(ServerKindOfFile(file).Server))
                return true;
            serverDocumentFile = null;
            try
            {
                OpenFile(file);
                return true;
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: document {file} could not be opened: {Program.Describe(ex)}");
                return false;
            }
        }

        /// <summary>Opens a file as a document of its kind and makes its view current.</summary>
        public void OpenFile(String file)
        {
            var full = Path.GetFullPath(file);
            var registered = ServerKindOfFile(full);
            if (registered.Kind != null)
            {
                var source = registered.OfSource ? full.Substring(0, full.Length - registered.Extension.Length) : full;
                // The source document is opened (hidden) with its server first.
                if (registered.OfSource && HostDocument.KindOf(source) is { Length: > 0 } sourceKind)
                    ((IClient)this).OpenDocumentShowOrHide(sourceKind, source, false);
                OpenServerDocument(registered.Kind, source);
                return;
            }
            var kind = HostDocument.KindOf(full);
            if (kind.Length == 0)
                throw new NotSupportedException($"no server opens {Path.GetFileName(full)}");
            ((IClient)this).ShowDocument(((IClient)this).OpenDocument(kind, full) ?? throw new FileNotFoundException("no such file", full));
        }

        /// <summary>
        /// Makes a document of the kind for the file (null: a new one) by the server that registers the kind,
        /// loads it and (shown) makes its view current.
        /// </summary>
        public IServerDocument OpenServerDocument(String kind, String file, Boolean show = true)
        {
            var server = ServerKinds.FirstOrDefault(k => String.Equals(k.Kind, kind, StringComparison.OrdinalIgnoreCase)).Server
                         ?? throw new NotSupportedException($"no server registers document kind {kind}");
            var client = (IClient)this;
            var module = client.GetServerModuleByName(server) ?? (client.StartServer(server) ? client.GetServerModuleByName(server) : null)
                         ?? throw new InvalidOperationException($"server {server} of document kind {kind} is not loaded");
            var factory = typeof(DXP.ServerModule).GetMethod("CreateDocumentImpl", BindingFlags.NonPublic | BindingFlags.Instance);
            if (!(module is DXP.ServerModule))
                throw new NotSupportedException($"server {server} has no document factory");
            IServerDocument document;
            try
            {
                document = (IServerDocument)factory.Invoke(module, new Object[] { kind, file ?? String.Empty });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
            if (document == null)
                throw new InvalidOperationException($"server {server} made no {kind} document");
            if (!document.DoFileLoad() && file != null)
                throw new IOException($"server {server} could not load {file}");
            output.WriteLine($"Host: opened {kind} document {(file == null ? "(new)" : document.GetFileName())} in server {server}");
            if (show)
                client.ShowDocument(document);
            return document;
        }
    }
}
