/*
 * Defines the two LTSpice import documents: one wraps a single schematic file, the other gathers
 * symbol source files under a library named LTSpiceLibrary.SchLib. Both report themselves
 * importable without reading any file.
 */
using System.Collections.Generic;
using SDKImporter.Common;
using SCH;
using System.IO;

namespace SDKImporter.LTSpice.SCH
{
    class SCHDocument : AbstractDocument
    {
        public SCHDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
        }

        public override bool CanImport()
        {
            return true;
        }
    }

    class SCHLibraryDocument : AbstractDocument
    {
        public ISch_Lib Library { get; set; }
        public List<string> SourceFiles { get; private set; }

        public SCHLibraryDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, "LTSpiceLibrary.SchLib", reportOptions)
        {
            SourceFiles = new List<string>();
            SourceFiles.Add(srcFileName);
            // When the library name has no directory, it is placed in the first source file's
            // directory. For example, with source C:\sym\res.asy and name LTSpiceLibrary.SchLib,
            // the result is C:\sym\LTSpiceLibrary.SchLib.
            if (Path.GetDirectoryName(SrcFileName) == "")
            {
                SrcFileName = Path.Combine(Path.GetDirectoryName(srcFileName), SrcFileName);
            }
        }

        public override bool CanImport()
        {
            return true;
        }
    }
}
