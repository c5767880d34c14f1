/*
 * Opens a Windows shell folder window with a file selected. SHParseDisplayName turns the folder
 * path and the file path into item ID lists. SHOpenFolderAndSelectItems shows the folder with that
 * item selected, and both lists are then freed with FreeCoTaskMem.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PDNAnalyzer.Helpers
{
    public static class FileSystemHelper
    {
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern void SHParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string name,
            IntPtr bindingContext, [Out] out IntPtr pidl, uint sfgaoIn, [Out] out uint psfgaoOut);

        [DllImport("shell32.dll", SetLastError = true)]
        public static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, uint cidl,
            [In, MarshalAs(UnmanagedType.LPArray)] IntPtr[] apidl, uint dwFlags);

        public static void OpenDirectoryAndSelectFile(string fullFilePath)
        {
            string directory = Path.GetFullPath(fullFilePath);
            string fileName = Path.GetFileName(fullFilePath);
            OpenDirectoryAndSelectFile(directory, fileName);
        }

        public static void OpenDirectoryAndSelectFile(string directoryPath, string fileName)
        {
            IntPtr nativeFolder, nativeFile;
            // A folder that cannot be parsed gives a zero pointer, and the method returns before
            // anything is allocated or opened.
            SHParseDisplayName(directoryPath, IntPtr.Zero, out nativeFolder, 0, out _);

            if (nativeFolder == IntPtr.Zero)
            {
                return;
            }

            SHParseDisplayName(Path.Combine(directoryPath, fileName), IntPtr.Zero, out nativeFile, 0, out _);

            IntPtr[] fileArray;
            if (nativeFile == IntPtr.Zero)
            {
                // Open the folder without the file selected if we can't find the file
                fileArray = new IntPtr[0];
            }
            else
            {
                fileArray = new[] { nativeFile };
            }

            // The count must match fileArray, which is empty when the file could not be parsed.
            SHOpenFolderAndSelectItems(nativeFolder, (uint)fileArray.Length, fileArray, 0);

            // The caller owns the item ID lists that SHParseDisplayName returns; nativeFile is
            // freed only when one was produced.
            Marshal.FreeCoTaskMem(nativeFolder);
            if (nativeFile != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(nativeFile);
            }
        }

    }
}
