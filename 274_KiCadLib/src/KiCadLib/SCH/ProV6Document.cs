/*
 * ProDocument subclass that also holds a net class list and a list of net class patterns.
 */
using PCB;
using SDKImporter.KiCad;
using System.Collections.Generic;
using KiCadLib.PCB;

namespace KiCadLib.SCH
{
    class ProV6Document : ProDocument
    {
        #region Properties......................................................
        public PCBNetclassList NetClasses
        {
            get { return netClasses; }
        }

        public List<NetClassPattern> NetClassPatterns
        {
            get { return netClassPatterns; }
        }
        #endregion



        #region Members.........................................................
        /// <summary>
        /// Both lists are created with the instance and exposed only through getters, so callers
        /// fill them in place and cannot swap them for others.
        /// </summary>
        private PCBNetclassList netClasses = new PCBNetclassList();
        private List<NetClassPattern> netClassPatterns = new
            List<NetClassPattern>();
        #endregion

        #region Constructor.....................................................
        public ProV6Document(Project project, string srcFileName,
            ILogReportOption reportOptions) :
            base(project, srcFileName, reportOptions)
        {
        }
        #endregion
    }
}
