/*
 * Base for imported PCB documents. It carries header values, the document's layer list and a root
 * container of primitives. FindLayerByFullName returns null for an unknown name, while
 * GetLayerByFullName throws ZukenException. GetUsedLayers starts from the root container, and
 * subclasses add their own layers on top.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using SDKImporter.Zuken;
    using SDKImporter.Zuken.CR5000;

    internal abstract class PCBDocument : Document
    {
        public string Version { get; set; }

        public string TimeZone { get; set; }

        public CRUnit Unit { get; set; }

        public string Technology { get; set; }

        public LayerList Layers { get; private set; }

        public PCBContainer Container { get; private set; }

        protected PCBDocument(
            Project project, string srcFileName, 
            RT_Importer.ILogReportOption reportOptions)
            : base(project, srcFileName, reportOptions)
        {
            // Unit stays UNKNOWN until a reader sets it; the root container always uses tag 0.
            Unit = CRUnit.UNKNOWN;
            Container = new PCBContainer(0);
            Layers = new LayerList();
        }

        public PCBLayer FindLayerByFullName(string fullName)
        {
            return Layers.FindByFullName(fullName);
        }

        public PCBLayer GetLayerByFullName(string fullName)
        {
            PCBLayer ret = FindLayerByFullName(fullName);
            if(ret == null)
                throw new ZukenException("Layer not found: " + fullName);
            return ret;
        }
        
        public virtual void GetUsedLayers(HashSet<PCBLayer> layers){
            Container.GetUsedLayers(layers);
        }
    }

    /// <summary>
    /// Documents are kept in a set, so an entry equal to one already present under the HashSet's
    /// equality is added only once.
    /// </summary>
    internal class PCBDocumentList : HashSet<PCBDocument>
    {
    }
}
