/*
 * Models a footprint library. Named pads and padstacks are kept in dictionaries, and footprints
 * are kept as primitives of the root container. Each Find method follows the try pattern: the out
 * value is null and the result false when the name is unknown. GetUsedLayers adds the pad-set
 * layers of every padstack to the layers of the container.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;
    using System.Linq;
    using Zuken = SDKImporter.Zuken;
    using SDKImporter.Zuken;
    using SDKImporter.Zuken.CR5000;

    internal class PCBFootprintLibrary : PCBDocument
    {   
        public List<string> PadstackGroups { get; private set; }
        
        public PCBFootprintPadList Pads { get; private set; }
        
        public PCBFootprintPadstackList Padstacks { get; private set; }

        public PCBFootprintLibrary(Project project, string srcFileName,
            RT_Importer.ILogReportOption reportOptions) : base(project, srcFileName, reportOptions)
        {
            PadstackGroups = new List<string>();
            Pads = new PCBFootprintPadList();
            Padstacks = new PCBFootprintPadstackList();
        }

        public bool FindPadstackByName(string name, out PCBFootprintPadstack padstack)
        {
            padstack = Padstacks.GetByName(name);
            return padstack != null;
        }

        public bool FindPadByName(string name, out PCBFootprintPad pad)
        {
            pad = Pads.GetByName(name);
            return pad != null;
        }

        public bool FindFootprintByName(string name, out PCBFootprint footprint)
        {
            // Linear scan over the container that returns the first footprint with that name;
            // names here need not be unique.
            footprint = Container.Primitives.OfType<PCBFootprint>().FirstOrDefault(
                fprint => fprint.Name == name);
            return footprint != null;
        }

        public override bool CanImport() => true;

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            base.GetUsedLayers(layers);
            
            // Padstacks live outside the container, so their layers must be added here separately.
            foreach (var padstack in Padstacks.Values){
                padstack.GetUsedLayers(layers);
            }
        }
    }
}
