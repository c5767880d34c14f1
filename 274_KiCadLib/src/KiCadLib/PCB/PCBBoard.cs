/*
 * Board-level PCB document that adds net, net-class and defaults containers to PCBDocument and
 * narrows its layer lookups to PCBBoardLayer. The containers are created with the object and
 * exposed read-only, and the board always reports that it can be imported.
 */
using System;
using SDKImporter.KiCad;

namespace KiCadLib.PCB
{
    internal class PCBBoard : PCBDocument
    {
        private PCBNetList nets = new PCBNetList();

        public PCBNetList Nets
        {
            get
            {
                return nets;
            }
        }

        private PCBNetclassList netClsses = new PCBNetclassList();

        public PCBNetclassList NetClasses
        {
            get
            {
                return netClsses;
            }
        }
        private PCBDefaults pcbDefaults = new PCBDefaults();

        public PCBDefaults PcbDefaults
        {
            get
            {
                return pcbDefaults;
            }
        }

        public override bool CanImport()
        {
            return true;
        }

        public PCBBoard(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
        }

        /// <summary>
        /// Returns null when no layer has that name; otherwise it casts, which throws
        /// InvalidCastException if the found layer is not a PCBBoardLayer.
        /// </summary>
        public PCBBoardLayer FindBoardLayerByFullName(String fullName)
        {
            var layer = FindLayerByName(fullName);
            if (layer != null)
            {
                return (PCBBoardLayer) layer;
            }

            return null;
        }

        /// <summary>
        /// Delegates to GetLayerByName and casts the result without a null check of its own.
        /// </summary>
        public PCBBoardLayer GetBoardLayerByFullName(String fullName)
        {
            var layer = GetLayerByName(fullName);
            return (PCBBoardLayer) layer;
        }
    }
}
