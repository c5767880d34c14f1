/*
 * ProDocument subclass with no members of its own; the constructor hands the project, file name
 * and report options to the base.
 */
using SDKImporter.KiCad;
using PCB;

namespace KiCadLib.SCH
{
    class ProV5Document : ProDocument
    {
        #region Constructor.....................................................
        public ProV5Document(Project project, string srcFileName,
            ILogReportOption reportOptions) :
            base(project, srcFileName, reportOptions)
        {
        }
        #endregion
    }
}
