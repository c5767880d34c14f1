/*
 * Abstract base for PCB documents. It keeps version, host, paper, thickness and object counts, the
 * layer list, a root container for primitives, and a ProV6Document link. Layer lookup delegates to
 * Layers, and used-layer collection delegates to Container.
 */
using System;
using System.Collections.Generic;
using KiCadLib.SCH;
using SDKImporter.KiCad;
using PCB;

namespace KiCadLib.PCB
{
    abstract internal class PCBDocument : Document
    {
        public string Version { get; set; }
        public string Host { get; set; }
        public string Paper { get; set; }
        public double? Thickness { get; set; }
        public int? DrawingsCnt { get; set; }
        public int? TracksCnt { get; set; }
        public int? ZonesCnt { get; set; }
        public int? ModulesCnt { get; set; }
        public int? NetsCnt { get; set; }
        public LayerList Layers { get; private set; }
        public PCBContainer Container { get; private set; }
        public ProV6Document ProDocument { get; set; }

        protected PCBDocument(Project project, string srcFileName, RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
            // The root container gets tag 0. Both objects exist from construction and have private
            // setters, so Layers and Container are never null through this class.
            Container = new PCBContainer(0);
            Layers = new LayerList();
        }

        public PCBLayer FindLayerByName(string fullName)
        {
            return Layers.FindByName(fullName);
        }

        /// <summary>
        /// Unlike FindLayerByName, this throws KiCadException naming the requested layer when it is
        /// missing.
        /// </summary>
        public PCBLayer GetLayerByName(string fullName)
        {
            PCBLayer result = FindLayerByName(fullName);
            if (result == null)
                throw new KiCadException("Layer not found: " + fullName);
            return result;
        }

        public virtual void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            Container.GetUsedLayers(layers);
        }

    }
}
