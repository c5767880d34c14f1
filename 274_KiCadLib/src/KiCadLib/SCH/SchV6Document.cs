/*
 * Represents a KiCad V6 schematic whose symbol list is created empty once and cannot be replaced;
 * it can be imported once Schematic is set.
 */
using KiCadLib.SCH.SCH;
using PCB;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    internal class SchV6Document : SchDocument
    {
        public override SchSymbolList Symbols { get; }
        
        public SchV6Document(Project project, string srcFileName, ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
            Symbols = new SchSymbolList();
        }

        public override bool CanImport()
        {
            return Schematic != null;
        }
    }
}
