/*
 * Library document with a name and a string-to-string ModuleList. It always reports that it can be
 * imported.
 */
using System.Collections.Generic;
using SDKImporter.KiCad;
using PCB;

namespace KiCadLib.PCB
{
    internal class PCBLibraryDocument : PCBDocument
    {
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public PCBLibraryDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions) :
            base(project, srcFileName, reportOptions)
        {
            // ModuleList starts empty, though callers may replace it through the public setter.
            ModuleList = new Dictionary<string, string>();
        }

        public Dictionary<string, string> ModuleList { get; set; }

        public override bool CanImport() { return true; }

    }
}
