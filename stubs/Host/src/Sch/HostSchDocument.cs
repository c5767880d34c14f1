// Stands in for a schematic document or library the native host program opens new for a plug-in
// (RT_ClientServerInterface.IServerDocument with its sheet, a HostSchObject of kind eSheet or
// eSchLib): saving writes the sheet's objects as text to the document's file and prints how many it
// holds; a document made from a file reads its objects from that text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RT_ClientServerInterface;
using Rt_Schematic;

namespace Host
{
    public sealed class HostSchDocument : IServerDocument
    {
        private readonly String kind;
        private readonly TextWriter output;
        private String fileName;

        public HostSchDocument(String kind, String name, TextWriter output)
        {
            this.kind = kind;
            this.output = output;
            fileName = name;
            Sheet = String.Equals(kind, "SCHLIB", StringComparison.OrdinalIgnoreCase)
                ? new HostSchObject(TObjectId.eSchLib, typeof(ISch_Lib))
                : new HostSchObject(TObjectId.eSheet, typeof(ISch_Document));
            Sheet.Set("DocumentName", name);
        }

        public HostSchObject Sheet { get; }

        public String GetKind() => kind;

        public String GetFileName() => fileName;

        public String SetFileName(String argFileName)
        {
            Sheet.Set("DocumentName", argFileName);
            return fileName = argFileName;
        }

        public Boolean DoFileSave(String argKind)
        {
            var text = new StringBuilder();
            foreach (var o in Sheet.Children)
                o.Write(text, "");
            File.WriteAllText(fileName, text.ToString());
            output.WriteLine($"Host: saved {fileName} ({Sheet.Children.Count} objects)");
            return true;
        }

        /// <summary>Adds the objects of a file in the text DoFileSave writes (one a line, indented two spaces under their owner).</summary>
        public void Read(String file)
        {
            var owners = new List<HostSchObject> { Sheet };
            foreach (var line in File.ReadAllLines(file))
            {
                if (String.IsNullOrWhiteSpace(line))
                    continue;
                var level = (line.Length - line.TrimStart(' ').Length) / 2;
                var o = HostSchObject.Parse(line.Trim());
                owners[Math.Min(level, owners.Count - 1)].Children.Add(o);
                owners.RemoveRange(Math.Min(level, owners.Count - 1) + 1, owners.Count - Math.Min(level, owners.Count - 1) - 1);
                owners.Add(o);
            }
        }

        public void Focus()
        {
        }

        public Boolean GetModified() => throw new NotImplementedException();
        public void SetModified(Boolean argValue) => throw new NotImplementedException();
        public Double GetFileModifiedDate() => throw new NotImplementedException();
        public void SetFileModifiedDate(Double argValue) => throw new NotImplementedException();
        public void UpdateModifiedDate() => throw new NotImplementedException();
        public Double GetDocumentModifiedDate() => throw new NotImplementedException();
        public Boolean SupportsReload() => false;

        /// <summary>A plain document refers to no files outside it.</summary>
        public IExternalFiles GetExternalFiles(Boolean argCheckForExistence) => null;

        /// <summary>A plain document holds no logical objects of the design processor.</summary>
        public RT_EDPLogicalObject EDP_TestGetLogicalObjectAtIndex(Int32 argIndex) => null;

        /// <summary>A plain document makes no snippets.</summary>
        public Boolean CreateSnippetFile(IServerDocumentView argView, String argSnippetFilePath, TSnippetCreationMode argMode, Boolean argContextSensitive) => false;

        public Boolean DoFileLoad() => throw new NotImplementedException();
        public Int32 GetCount() => throw new NotImplementedException();
        public IServerDocumentView GetView(Int32 argIndex) => throw new NotImplementedException();
        // A schematic held by the stand-in has no view to picture.
        public IServerDocumentView GetSnippetView() => null;
        public IServerDocumentView GetViewByName(String argViewName) => throw new NotImplementedException();
        public IServerModule GetServerModule() => throw new NotImplementedException();
        public Boolean GetIsShown() => throw new NotImplementedException();
        public void AcquireFileOwnership() => throw new NotImplementedException();
        public void ReleaseFileOwnership() => throw new NotImplementedException();
        public void AcquireDataFileHandle() => throw new NotImplementedException();
        public void ReleaseDataFileHandle() => throw new NotImplementedException();
        public void NotifyViews(INotification argNotification) => throw new NotImplementedException();
        public void AddView(IServerDocumentView argView) => throw new NotImplementedException();
    }
}
