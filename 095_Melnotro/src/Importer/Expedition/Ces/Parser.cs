/*
 * Dumps CES catalog data to text files: first a constraint file at the root, then the .v files of
 * the catalog, block, configuration, part and symbol folders inside each "s1" subfolder, and last
 * any grpobj file in the catalog folder. Each output is written next to its input, under the
 * input's name with ".txt" appended. The only state is the absolute root folder, against which
 * relative names are resolved.
 */
using System;
using System.IO;
using RT_Importer;

namespace Melnotro.Importer.Expedition.Ces
{
    public static class Parser
    {
        private class TParser
        {
            /// <summary>
            /// Absolute form of the caller's folder, so every directory scan below returns rooted
            /// paths.
            /// </summary>
            private string fFolder;
            private ILogSection fLogSection;

            private void ExportDataFolders()
            {
                // A pattern with no wildcards matches only a subdirectory named exactly "s1"
                // directly under the root.
                string[] directories = Directory.GetDirectories(fFolder, "s1", SearchOption.TopDirectoryOnly);
                for (int i = 0; i <= directories.Length - 1; i++)
                {
                    this.ExportSegmentDataFolder(directories[i]);
                }
            }

            private void ExportDataBlockFolder(string dataBlockFolderName)
            {
                if (Directory.Exists(dataBlockFolderName))
                {
                    string filePath;
                    // The returned paths already include the folder and are rooted, so the
                    // Path.Combine below returns them unchanged.
                    string[] files = Directory.GetFiles(dataBlockFolderName, "*.v");
                    for (int i = 0; i <= files.Length - 1; i++)
                    {
                        filePath = Path.Combine(dataBlockFolderName, files[i]);
                        ExportFile(filePath);
                    }
                }
            }

            /// <summary>
            /// Block and configuration folders hold one subfolder per block, so they go through
            /// ExportSegmentBlocksDataFolder; the other folders hold their .v files directly.
            /// </summary>
            private void ExportSegmentDataFolder(string dataFolderName)
            {
                ExportDataBlockFolder(Path.Combine(dataFolderName, Parser.SHEETCATALOG));
                ExportSegmentBlocksDataFolder(Path.Combine(dataFolderName, Parser.SHEETLIST));
                ExportSegmentBlocksDataFolder(Path.Combine(dataFolderName, Parser.SHEETCONFIGS));
                ExportDataBlockFolder(Path.Combine(dataFolderName, Parser.COMPONENT_PARTS));
                ExportDataBlockFolder(Path.Combine(dataFolderName, Parser.COMPONENT_SYMBOLS));
                ExportDataGroupObj(Path.Combine(dataFolderName, Parser.SHEETCATALOG));
            }

            /// <summary>
            /// A missing folder is skipped silently, and each immediate subfolder is handled as a
            /// data block folder.
            /// </summary>
            private void ExportSegmentBlocksDataFolder(string blocksFolderName)
            {
                if (!Directory.Exists(blocksFolderName))
                {
                    return;
                }
                string[] directories = Directory.GetDirectories(blocksFolderName);
                for (int i = 0; i <= directories.Length - 1; i++)
                {
                    this.ExportDataBlockFolder(directories[i]);
                }
            }

            private void ExportFile(string fileName)
            {
                // Relative names such as "defconstratl.v" resolve under the root, while rooted
                // names from the folder scans are kept as they are.
                string file = Path.Combine(fFolder, fileName);
                
                if (!File.Exists(file))
                {
                    return;
                }

                Console.Title = fileName;
                CatalogParser.TCatalogProperty binder;
                // Both Path.Combine calls keep the rooted part, so the text file goes beside its
                // input, e.g. root\defconstratl.v gives root\defconstratl.v.txt.
                using (StreamWriter TextWriter = new StreamWriter(Path.Combine(fFolder, fFolder, fileName + ".txt")))
                using (CatalogParser.TCatalogReader CatalogReader = new CatalogParser.TCatalogReader(file, TextWriter))
                {
                    // Reads properties until TryReadProperty returns null, printing each property
                    // once and then each of its data records in turn.
                    while (true)
                    {
                        binder = CatalogReader.TryReadProperty();
                        if (binder == null)
                        {
                            break;
                        }
                        binder.Print();
                        while (binder.ReadNextData())
                        {
                            binder.PrintData();
                        }
                    }
                }
            }

            private void ExportDataGroupObj(string dataBlockFolderName)
            {
                if (Directory.Exists(dataBlockFolderName))
                {
                    string filePath;
                    // Only a file named exactly "grpobj" matches, so there is at most one per
                    // catalog folder.
                    string[] files = Directory.GetFiles(dataBlockFolderName, "grpobj");
                    for (int i = 0; i <= files.Length - 1; i++)
                    {
                        filePath = Path.Combine(dataBlockFolderName, files[i]);
                        ExportObjFile(filePath);
                    }
                }
            }

            private void ExportObjFile(string fileName)
            {
                string file = Path.Combine(fFolder, fileName);
                if (!File.Exists(file))
                {
                    return;
                }
                Console.Title = fileName;
                // As in ExportFile, the rooted combinations put the output at the input path plus
                // ".txt", which yields grpobj.txt.
                using (TextWriter TextWriter = new StreamWriter(Path.Combine(fFolder, Path.Combine(fFolder, fileName) + ".txt")))
                {
                    GroupObjReader.TGroupObjReader groupObjReader = new GroupObjReader.TGroupObjReader(file, TextWriter);
                    groupObjReader.Translate();
                }
            }

            public TParser(string folder, ILogSection logSection)
            {
                this.fLogSection = logSection;
                this.fFolder = Path.GetFullPath(folder);
            }

            /// <summary>
            /// The root constraint file is dumped before the segment folders are scanned.
            /// </summary>
            public void Run()
            {
                ExportFile("defconstratl.v");
                ExportDataFolders();
            }
        }

        public const string PATH_PREFIX = "s1\\";
        public const string COMPONENT_SYMBOLS = "cdbcmpcache";
        public const string COMPONENT_PARTS = "cdbcmps";
        public const string SHEETCATALOG = "cdbcatlg";
        public const string SHEETLIST = "cdbblks";
        public const string SHEETCONFIGS = "cdbcnfgs";
        public const string SHEET_EXT = ".BLK";
        /// <summary>
        /// These names follow the output naming of ExportFile (source .v name plus ".txt"), and
        /// GROUP_CAT follows that of ExportObjFile.
        /// </summary>
        public const string COMP_CAT = "cmpatl.v.txt";
        public const string COMP_DAT = "dxdatl.v.txt";
        public const string SHEET_DAT = "blkatl.v.txt";
        public const string CONF_CAT = "cesatl.v.txt";
        public const string CONF_DAT = "cnfgatl.v.txt";
        public const string VARIANT_DAT = "varatl.v.txt";
        public const string SHEETINFO_CAT = "catlgatl.v.txt";
        public const string SHEETINFO_DAT = "grpatl.v.txt";
        public const string GROUP_CAT = "grpobj.txt";

        public static void Run(string folder, ILogSection logSection)
        {
            TParser TParser = new TParser(folder, logSection);
            TParser.Run();
        }
    }
}
