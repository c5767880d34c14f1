using System.IO;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The host's file services as a plug-in's server module reaches them (another SDK version's
    /// members of the server, written from the PDN analyzer's report export, part 271).
    /// </summary>
    public static class ServerFileExtensions
    {
        /// <summary>The folder the program keeps its temporary files in.</summary>
        public static string GetTempDirectory(this IServerModule server) => Path.GetTempPath();

        /// <summary>Drops what the program knows of a file, so it is read again: this SDK caches nothing.</summary>
        public static void InvalidateFileInfo(this IServerModule server, string fileName)
        {
        }

        /// <summary>Copies a folder's files and subfolders into another; an overwrite of 1 replaces existing files.</summary>
        public static void CopyDirectory(this IServerModule server, string sourceFolder, string targetFolder, int overwrite)
        {
            Directory.CreateDirectory(targetFolder);
            foreach (var file in Directory.GetFiles(sourceFolder))
            {
                var target = Path.Combine(targetFolder, Path.GetFileName(file));
                if (overwrite == 1 || !File.Exists(target))
                    File.Copy(file, target, true);
            }

            foreach (var folder in Directory.GetDirectories(sourceFolder))
                CopyDirectory(server, folder, Path.Combine(targetFolder, Path.GetFileName(folder)), overwrite);
        }

        /// <summary>
        /// A view's bounds in its window: from the window of the view's handle, when there is one; else
        /// left as they are.
        /// </summary>
        public static void GetBounds(this IServerDocumentView view, ref int left, ref int top, ref int right, ref int bottom)
        {
            var control = System.Windows.Forms.Control.FromHandle(new System.IntPtr(view.GetHandle()));
            if (control == null)
                return;
            left = control.ClientRectangle.Left;
            top = control.ClientRectangle.Top;
            right = control.ClientRectangle.Right;
            bottom = control.ClientRectangle.Bottom;
        }
    }
}
