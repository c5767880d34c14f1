// Stands in for a document the native host program has open, with its one view
// (RT_ClientServerInterface.IServerDocument, IServerDocumentView): the file named on the host's
// command line (--document), held in memory. Its kind follows the file's extension as the host's
// document kinds do (.PcbDoc PCB, .SchDoc SCH); saving writes the held content to the document's
// current file name, loading reads it again from there; the view has no window to focus. A PCB
// document is the PCB editor's (PCBInterfaces.IPCBDocumentInterface): its board is the one the client's
// PCB server reads from its file, and once the server holds it, saving writes the board's text. Members
// no plug-in calls answer NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using RT_ClientServerInterface;

namespace Host
{
    public class HostDocument : IServerDocument, IServerDocumentView, PCBInterfaces.IPCBDocumentInterface
    {
        private static readonly Dictionary<String, String> KindsByExtension = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            [".PcbDoc"] = "PCB",
            [".SchDoc"] = "SCH",
        };

        private Byte[] content;
        private String fileName;
        private Boolean modified;
        private Double modifiedDate;

        public HostDocument(String file)
        {
            fileName = Path.GetFullPath(file);
            content = File.ReadAllBytes(fileName);
            modifiedDate = File.GetLastWriteTime(fileName).ToOADate();
        }

        public String GetFileName() => fileName;

        public String SetFileName(String argFileName) => fileName = argFileName;

        public String GetKind() => KindOf(fileName);

        /// <summary>The host's document kind of a file, by its extension; empty when it has none.</summary>
        public static String KindOf(String file) => KindsByExtension.TryGetValue(Path.GetExtension(file), out var kind) ? kind : String.Empty;

        /// <summary>The board of a PCB file, as the client's PCB server reads it; null when it cannot start.</summary>
        public Func<String, PCBInterfaces.IPCB_Board2> Boards { get; set; }

        /// <summary>The text of a PCB file's board, when the client's PCB server holds it; else null.</summary>
        public Func<String, IEnumerable<String>> BoardText { get; set; }

        public PCBInterfaces.IPCB_Board2 GetIBoard() => GetKind() == "PCB" ? Boards?.Invoke(fileName) : null;

        public String GetDocumentName() => fileName;

        public Boolean GetModified() => modified;

        public void SetModified(Boolean argValue) => modified = argValue;

        public Double GetFileModifiedDate() => modifiedDate;

        public void SetFileModifiedDate(Double argValue) => modifiedDate = argValue;

        public void UpdateModifiedDate() => modifiedDate = DateTime.Now.ToOADate();

        public Double GetDocumentModifiedDate() => modifiedDate;

        public Boolean SupportsReload() => true;

        /// <summary>A plain document refers to no files outside it.</summary>
        public IExternalFiles GetExternalFiles(Boolean argCheckForExistence) => null;

        /// <summary>A plain document holds no logical objects of the design processor.</summary>
        public RT_EDPLogicalObject EDP_TestGetLogicalObjectAtIndex(Int32 argIndex) => null;

        /// <summary>A plain document makes no snippets.</summary>
        public Boolean CreateSnippetFile(IServerDocumentView argView, String argSnippetFilePath, TSnippetCreationMode argMode, Boolean argContextSensitive) => false;

        public Boolean DoFileLoad()
        {
            content = File.ReadAllBytes(fileName);
            modifiedDate = File.GetLastWriteTime(fileName).ToOADate();
            modified = false;
            return true;
        }

        public void SetFocus()
        {
        }

        /// <summary>The stand-in holds the document in one form: any kind of save writes it as read, a PCB
        /// document's board in the text its boards are read from.</summary>
        public Boolean DoFileSave(String argKind)
        {
            if (GetKind() == "PCB" && BoardText?.Invoke(fileName) is { } board)
            {
                File.WriteAllLines(fileName, board);
                content = File.ReadAllBytes(fileName);
            }
            else
                File.WriteAllBytes(fileName, content);
            modified = false;
            return true;
        }

        public IServerDocument GetOwnerDocument() => this;

        /// <summary>The document has its one view, itself.</summary>
        Int32 IServerDocument.GetCount() => 1;
        IServerDocumentView IServerDocument.GetView(Int32 argIndex) => argIndex == 0 ? this : null;
        /// <summary>The views a plug-in added to the document (its own view has no name).</summary>
        IServerDocumentView IServerDocument.GetViewByName(String argViewName) => addedViews.Find(view => view.GetViewName() == argViewName);
        void IServerDocument.AddView(IServerDocumentView argView) => addedViews.Add(argView);
        // The document is its own one view.
        IServerDocumentView IServerDocument.GetSnippetView() => this;
        private readonly List<IServerDocumentView> addedViews = new List<IServerDocumentView>();
        IServerModule IServerDocument.GetServerModule() => throw new NotImplementedException();
        void IServerDocument.Focus() => SetFocus();
        Boolean IServerDocument.GetIsShown() => throw new NotImplementedException();
        void IServerDocument.AcquireFileOwnership() => throw new NotImplementedException();
        void IServerDocument.ReleaseFileOwnership() => throw new NotImplementedException();
        void IServerDocument.AcquireDataFileHandle() => throw new NotImplementedException();
        void IServerDocument.ReleaseDataFileHandle() => throw new NotImplementedException();
        void IServerDocument.NotifyViews(INotification argNotification) => throw new NotImplementedException();
        /// <summary>The view is the editor of the document's kind (a PCB document's "PCBEditor"), no panel.</summary>
        String IServerDocumentView.GetViewName() => GetKind() + "Editor";
        Boolean IServerDocumentView.GetIsPanel() => false;
        /// <summary>There is no window to zoom.</summary>
        void IServerDocumentView.PerformAutoZoom()
        {
        }
        void IServerDocumentView.ReceiveNotification(INotification argNotification) => throw new NotImplementedException();
        void IServerDocumentView.UpdateStatusBar() => throw new NotImplementedException();
        Int32 IServerDocumentView.GetHandle() => throw new NotImplementedException();
    }
}
