using System;
using System.Drawing.Printing;
using System.IO;

namespace DXP
{
    /// <summary>
    /// Printing where the host supports long paths (written from its caller, the system designer's print): a print
    /// to a file whose name is too long for the print spooler goes to a short temporary file, which is then moved to
    /// the file asked for.
    /// </summary>
    public static class PrintUtils
    {
        private const int MaxPath = 260;

        public static void PrintWithLongPathSupport(PrinterSettings settings, Action print)
        {
            string fileName = settings.PrintToFile ? settings.PrintFileName : null;
            if (string.IsNullOrEmpty(fileName) || fileName.Length < MaxPath)
            {
                print();
                return;
            }

            string shortFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            settings.PrintFileName = shortFileName;
            try
            {
                print();
            }
            finally
            {
                settings.PrintFileName = fileName;
            }

            if (File.Exists(shortFileName))
            {
                File.Copy(shortFileName, fileName, true);
                File.Delete(shortFileName);
            }
        }
    }
}
