/*
 * Abstract schematic document that adds a settable KiCadSchematic to SchLibDocument; the
 * constructor just forwards its arguments to the base.
 */
using SDKImporter.Common;
using PCB;
using SDKImporter.KiCad;

namespace KiCadLib.SCH
{
    abstract class SchDocument : SchLibDocument
    {
        #region Properties......................................................
        public KiCadSchematic Schematic { get; set; }
        #endregion

        protected SchDocument(Project project, string srcFileName,
            ILogReportOption reportOptions) :
            base(project, srcFileName, reportOptions)
        {
        }
    }
}
