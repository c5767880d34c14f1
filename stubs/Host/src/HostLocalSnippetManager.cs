// Stands in for the native host program's local snippets (RT_ClientServerInterface.ILocalSnippetManager,
// ILocalSnippetFolder, ILocalSnippet): the one snippet folder is "Snippets" in the library folder, its
// subfolders the snippets' subfolders; a snippet is a schematic (.SchDoc) or PCB (.PcbDoc) file there,
// named after the file, with the same-named .jpg as its preview. The stand-in has no selection to make
// a snippet from, no folder dialogs and no document to place into: placing is reported on the output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;

namespace Host
{
    public class HostLocalSnippetManager : ILocalSnippetManager
    {
        private readonly String rootFolder;
        private readonly TextWriter output;
        private List<ILocalSnippetFolder> folders = new List<ILocalSnippetFolder>();

        public HostLocalSnippetManager(String libraryFolder, TextWriter output)
        {
            rootFolder = Path.Combine(libraryFolder ?? String.Empty, "Snippets");
            this.output = output;
        }

        public void RefreshFoldersStructure() =>
            folders = Directory.Exists(rootFolder) ? new List<ILocalSnippetFolder> { new Folder(rootFolder) } : new List<ILocalSnippetFolder>();

        public int GetFolderCount() => folders.Count;
        public ILocalSnippetFolder GetFolder(int argIndex) => folders[argIndex];
        public String GetDefaultPath() => Directory.Exists(rootFolder) ? rootFolder : String.Empty;
        public String ChooseFolder(String argFolderPath) => String.Empty;
        public bool ConfigFolders() => false;
        public bool CreateSnippet(String argName, String argDescription, String argFolderPath) => false;

        /// <summary>Renames the snippet's file (and preview) to the name, moved to the new folder when one is given.</summary>
        public bool EditSnippet(String argDataFullFileName, String argName, String argDescription, String argNewTargetPath)
        {
            if (!File.Exists(argDataFullFileName))
                return false;
            var folder = String.IsNullOrEmpty(argNewTargetPath) ? Path.GetDirectoryName(argDataFullFileName) : argNewTargetPath;
            var preview = Path.ChangeExtension(argDataFullFileName, ".jpg");
            File.Move(argDataFullFileName, Path.Combine(folder, argName + Path.GetExtension(argDataFullFileName)));
            if (File.Exists(preview))
                File.Move(preview, Path.Combine(folder, argName + ".jpg"));
            return true;
        }

        public bool DeleteSnippet(String argDataFullFileName)
        {
            if (!File.Exists(argDataFullFileName))
                return false;
            File.Delete(argDataFullFileName);
            File.Delete(Path.ChangeExtension(argDataFullFileName, ".jpg"));
            return true;
        }

        public bool CanPlaceSnippet(String argDataFullFileName) =>
            File.Exists(argDataFullFileName) && KindOf(argDataFullFileName) != TReuseModelKind.None;

        public void PlaceSnippet(String argDataFullFileName, bool argPlaceAsBlock) =>
            output.WriteLine("Placed snippet " + argDataFullFileName + (argPlaceAsBlock ? " as a block" : String.Empty));

        private static TReuseModelKind KindOf(String fileName)
        {
            var extension = Path.GetExtension(fileName);
            if (String.Equals(extension, ".SchDoc", StringComparison.OrdinalIgnoreCase))
                return TReuseModelKind.SchSnippet;
            return String.Equals(extension, ".PcbDoc", StringComparison.OrdinalIgnoreCase) ? TReuseModelKind.PCBSnippet : TReuseModelKind.None;
        }

        private class Folder : ILocalSnippetFolder
        {
            private readonly String path;
            private readonly String[] snippets;
            private readonly String[] subFolders;

            public Folder(String path)
            {
                this.path = path;
                snippets = Directory.GetFiles(path).Where(f => KindOf(f) != TReuseModelKind.None).OrderBy(f => f).ToArray();
                subFolders = Directory.GetDirectories(path).OrderBy(f => f).ToArray();
            }

            public String GetName() => Path.GetFileName(path);
            public String GetPath() => path;
            public int GetSnippetCount() => snippets.Length;
            public ILocalSnippet GetSnippet(int argIndex) => new Snippet(snippets[argIndex]);
            public int GetSubFolderCount() => subFolders.Length;
            public ILocalSnippetFolder GetSubFolder(int argIndex) => new Folder(subFolders[argIndex]);
        }

        private class Snippet : ILocalSnippet
        {
            private readonly String fileName;

            public Snippet(String fileName) => this.fileName = fileName;

            public String GetName() => Path.GetFileNameWithoutExtension(fileName);
            public String GetDescription() => String.Empty;
            public TReuseModelKind GetKind() => KindOf(fileName);
            public String GetDataFullFileName() => fileName;

            public String GetPreviewFullFileName()
            {
                var preview = Path.ChangeExtension(fileName, ".jpg");
                return File.Exists(preview) ? preview : String.Empty;
            }
        }
    }
}
