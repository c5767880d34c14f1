using System;
using System.IO;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace Melnotro.Tests.SelsaRixUploader
{
    /// <summary>
    /// The uploader keeps its queue in one SQLite file per process (DBManager) and its scheduler in
    /// static state, so its tests share one folder for that file and run in one collection.
    /// </summary>
    internal static class UploaderEnvironment
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "selsarix-uploader-" + Guid.NewGuid().ToString("N"));

        static UploaderEnvironment()
        {
            Directory.CreateDirectory(Folder);
            DBManager.BasePath = Folder;
            // xunit runs a shadow copy of the assemblies, and Mono looks for the native SQLite
            // library beside the copy of System.Data.SQLite, not in the output folder.
            var native = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll");
            var shadow = Path.Combine(Path.GetDirectoryName(typeof(System.Data.SQLite.SQLiteConnection).Assembly.Location), "SQLite.Interop.dll");
            if (File.Exists(native) && !File.Exists(shadow))
                File.Copy(native, shadow);
        }

        /// <summary>Points DBManager at the test folder before the first use.</summary>
        public static void Use() { }

        public static string NewFile(string name, string text = "data")
        {
            var dir = Path.Combine(Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }
    }

    [Xunit.CollectionDefinition("SelsaRix uploader", DisableParallelization = true)]
    public class UploaderCollection { }
}
